#!/bin/bash
# Starts the stand-ins for the outside services (stubs/server) on this machine: it points their
# host names at 127.0.0.1 in /etc/hosts, makes a local certificate authority and one server
# certificate for all the names, has the system and Mono trust it, and starts the server on
# ports 80 and 443. Needs root. A server that already answers is left running.
set -e
here=$(cd "$(dirname "$0")" && pwd)
names="gw-api.pinduoduo.com open-api.pinduoduo.com mms.pinduoduo.com openapi.mogujie.com oauth.mogujie.com
 api.vdian.com oauth.open.weidian.com open.chuchujie.com seller.chuchujie.com member1.taobao.com acs.m.taobao.com
 detail.i56.taobao.com trade.taobao.com login.taobao.com sellertw.shopeesz.com dysmsapi.aliyuncs.com
 www.vendor.example api.helper.example api.orderhelper.example www.shop-auth.example stubs.test"

for name in $names; do
    grep -q "^127\.0\.0\.1[[:space:]]\+$name\$" /etc/hosts || echo "127.0.0.1 $name" >> /etc/hosts
done

certs="$here/certs"
mkdir -p "$certs"
if [ ! -f "$certs/server.crt" ]; then
    san=$(printf 'DNS:%s,' $names)
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=Stand-in services CA" \
        -keyout "$certs/ca.key" -out "$certs/ca.crt" 2>/dev/null
    openssl req -newkey rsa:2048 -nodes -subj "/CN=stand-in services" \
        -keyout "$certs/server.key" -out "$certs/server.csr" 2>/dev/null
    printf 'subjectAltName=%s\nbasicConstraints=CA:FALSE\nextendedKeyUsage=serverAuth\n' "${san%,}" > "$certs/server.ext"
    openssl x509 -req -in "$certs/server.csr" -CA "$certs/ca.crt" -CAkey "$certs/ca.key" -CAcreateserial \
        -days 825 -extfile "$certs/server.ext" -out "$certs/server.crt" 2>/dev/null
fi
if ! cmp -s "$certs/ca.crt" /usr/local/share/ca-certificates/stand-in-services-ca.crt; then
    cp "$certs/ca.crt" /usr/local/share/ca-certificates/stand-in-services-ca.crt
    update-ca-certificates > /dev/null
    cert-sync --quiet /etc/ssl/certs/ca-certificates.crt
fi

if ! curl -s -o /dev/null --max-time 2 http://www.shop-auth.example/; then
    dotnet build "$here/server/StubServer.csproj" -o "$here/server/out" -nologo -v q > "$here/server-build.log"
    nohup dotnet "$here/server/out/StubServer.dll" "$here/data.json" "$here/outbox.txt" \
        "$certs/server.crt" "$certs/server.key" > "$here/server.log" 2>&1 &
    for i in $(seq 1 60); do
        curl -s -o /dev/null --max-time 2 http://www.shop-auth.example/ && break
        sleep 1
    done
fi
curl -s -o /dev/null --max-time 2 https://www.shop-auth.example/ || { echo "stand-in server did not start; see $here/server.log" >&2; exit 1; }
