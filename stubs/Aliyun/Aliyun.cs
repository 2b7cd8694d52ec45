// Stand-in for the Aliyun SMS SDK (Aliyun.Acs.Core and Aliyun.Acs.Dysmsapi), which no registry
// here serves. Only the members that Sms_fm calls: DefaultAcsClient sends a SendSmsRequest to the
// domain that DefaultProfile.AddEndpoint registered for the product and returns the gateway's
// Code and Message. An unreachable gateway raises ClientException, an error status
// ServerException.
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Web;

namespace Aliyun.Acs.Core.Http
{
}

namespace Aliyun.Acs.Core.Exceptions
{
    public class ClientException : Exception
    {
        public ClientException(string errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        public string ErrorCode { get; private set; }
    }

    public class ServerException : ClientException
    {
        public ServerException(string errorCode, string message) : base(errorCode, message)
        {
        }
    }
}

namespace Aliyun.Acs.Core.Profile
{
    public interface IClientProfile
    {
        string RegionId { get; }
        string AccessKeyId { get; }
        string AccessKeySecret { get; }
    }

    public class DefaultProfile : IClientProfile
    {
        private static readonly Dictionary<string, string> endpoints = new Dictionary<string, string>();

        private DefaultProfile(string regionId, string accessKeyId, string accessKeySecret)
        {
            RegionId = regionId;
            AccessKeyId = accessKeyId;
            AccessKeySecret = accessKeySecret;
        }

        public string RegionId { get; private set; }
        public string AccessKeyId { get; private set; }
        public string AccessKeySecret { get; private set; }

        public static IClientProfile GetProfile(string regionId, string accessKeyId, string accessKeySecret)
        {
            return new DefaultProfile(regionId, accessKeyId, accessKeySecret);
        }

        public static void AddEndpoint(string endpointName, string regionId, string product, string domain)
        {
            lock (endpoints)
            {
                endpoints[regionId + "/" + product] = domain;
            }
        }

        internal static string Domain(string regionId, string product)
        {
            lock (endpoints)
            {
                string domain;
                return endpoints.TryGetValue(regionId + "/" + product, out domain) ? domain : null;
            }
        }
    }
}

namespace Aliyun.Acs.Dysmsapi.Model.V20170525
{
    public class SendSmsRequest
    {
        public string PhoneNumbers { get; set; }
        public string SignName { get; set; }
        public string TemplateCode { get; set; }
        public string TemplateParam { get; set; }
        public string OutId { get; set; }
    }

    public class SendSmsResponse
    {
        public string Code { get; set; }
        public string Message { get; set; }
    }
}

namespace Aliyun.Acs.Core
{
    using Aliyun.Acs.Core.Exceptions;
    using Aliyun.Acs.Core.Profile;
    using Aliyun.Acs.Dysmsapi.Model.V20170525;

    public interface IAcsClient
    {
        SendSmsResponse GetAcsResponse(SendSmsRequest request);
    }

    public class DefaultAcsClient : IAcsClient
    {
        private readonly IClientProfile profile;

        public DefaultAcsClient(IClientProfile profile)
        {
            this.profile = profile;
        }

        /// <summary>
        /// The request here carries no signature, timestamp or nonce, and AccessKeySecret is never
        /// read. The Aliyun SDK signs each call with the key secret and adds those parameters
        /// itself.
        /// </summary>
        public SendSmsResponse GetAcsResponse(SendSmsRequest request)
        {
            string domain = DefaultProfile.Domain(profile.RegionId, "Dysmsapi");
            if (domain == null)
            {
                throw new ClientException("SDK.InvalidRegionId", "no endpoint for Dysmsapi in " + profile.RegionId);
            }
            string url = "https://" + domain + "/?Action=SendSms&Version=2017-05-25"
                + "&RegionId=" + HttpUtility.UrlEncode(profile.RegionId)
                + "&AccessKeyId=" + HttpUtility.UrlEncode(profile.AccessKeyId)
                + "&PhoneNumbers=" + HttpUtility.UrlEncode(request.PhoneNumbers)
                + "&SignName=" + HttpUtility.UrlEncode(request.SignName)
                + "&TemplateCode=" + HttpUtility.UrlEncode(request.TemplateCode)
                + "&TemplateParam=" + HttpUtility.UrlEncode(request.TemplateParam)
                + "&OutId=" + HttpUtility.UrlEncode(request.OutId);
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)WebRequest.Create(url).GetResponse();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                response = (HttpWebResponse)ex.Response;
            }
            catch (WebException ex)
            {
                throw new ClientException("SDK.ServerUnreachable", ex.Message);
            }
            using (response)
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                SendSmsResponse answer = JsonConvert.DeserializeObject<SendSmsResponse>(reader.ReadToEnd());
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    throw new ServerException(answer.Code, answer.Message);
                }
                return answer;
            }
        }
    }
}
