// Stand-in for the SMS gateway dysmsapi.aliyuncs.com (Action=SendSms): it checks the phone
// number, allows 5 messages a number an hour, and delivers each message as a line of the outbox
// file (time, number, sign name, template, its parameters), which a tester reads.
using System.Text.RegularExpressions;

public static class Sms
{
    public static Task<IResult> Send(HttpRequest request)
    {
        lock (Store.Gate)
        {
            if (request.Query["Action"] != "SendSms" || string.IsNullOrEmpty(request.Query["TemplateCode"]))
            {
                return Task.FromResult(Results.Json(new { Code = "MissingParameter", Message = "Action or TemplateCode is missing" }, statusCode: 400));
            }
            string phone = request.Query["PhoneNumbers"];
            if (!Regex.IsMatch(phone ?? "", "^1[3-9][0-9]{9}$"))
            {
                return Task.FromResult(Store.Json(new { Code = "isv.MOBILE_NUMBER_ILLEGAL", Message = "invalid mobile number", RequestId = Store.NewToken() }));
            }
            if (!Store.SmsSent.TryGetValue(phone, out List<DateTime> sent))
            {
                sent = Store.SmsSent[phone] = new List<DateTime>();
            }
            sent.RemoveAll(time => time < DateTime.UtcNow.AddHours(-1));
            if (sent.Count >= 5)
            {
                return Task.FromResult(Store.Json(new { Code = "isv.BUSINESS_LIMIT_CONTROL", Message = "触发小时级流控Permits:5", RequestId = Store.NewToken() }));
            }
            sent.Add(DateTime.UtcNow);
            File.AppendAllText(Store.OutboxPath, string.Join("\t", DateTime.Now.ToString("s"), phone, request.Query["SignName"], request.Query["TemplateCode"], request.Query["TemplateParam"]) + "\n");
            return Task.FromResult(Store.Json(new { Code = "OK", Message = "OK", BizId = Store.NewToken(), RequestId = Store.NewToken() }));
        }
    }
}
