// Stand-in for the account-bind web server (plugin "账号绑定系统"): HTTP on GameConfig.IP (127.0.0.1):BINDPORT.
// bind_account / unbind_account check the flag the way FacebookBind signs it and answer 66000xx from its own bindings.
using System;
using System.Collections.Generic;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using LitJson;

namespace Servers
{
    public class BindServer
    {
        public const string MERCHANT_CODE = "MERCHANT_CODE_PLACEHOLDER";
        public const int OK_BIND = 6600000, BAD_FLAG = 6600001, ACCOUNT_BOUND = 6600002,
            FB_BOUND = 6600003, NOT_BOUND = 6600004, OK_UNBIND = 6600005;

        // "game|platformId|userId" -> "bindPlatformId|bindUserId"
        readonly Dictionary<string, string> _bindings = new Dictionary<string, string>();

        public void Serve(HttpListenerContext ctx)
        {
            var q = ctx.Request.QueryString;
            int code = Answer(ctx.Request.Url.AbsolutePath.Trim('/'), q["time"], q["flag"], q["params"], q["server_id"], q["platform"]);
            Console.Error.WriteLine("[bind] " + ctx.Request.Url.AbsolutePath + " -> " + code);
            byte[] body = Encoding.UTF8.GetBytes("{\"code\":" + code + "}");
            ctx.Response.ContentType = "application/json";
            ctx.Response.OutputStream.Write(body, 0, body.Length);
            ctx.Response.Close();
        }

        public int Answer(string path, string time, string flag, string param, string serverId, string game)
        {
            long t;
            if (!long.TryParse(time, out t) || param == null || flag == null
                || Math.Abs(DateTimeOffset.UtcNow.ToUnixTimeSeconds() - t) > 300
                || flag != Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(time + param + game + serverId + MERCHANT_CODE))))
                return BAD_FLAG;
            string account, fb;
            try
            {
                JsonData p = JsonMapper.ToObject(param);
                account = game + "|" + p["platformId"] + "|" + p["userId"];
                fb = p["bindPlatformId"] + "|" + p["bindUserId"];
            }
            catch (Exception) { return BAD_FLAG; }
            lock (_bindings)
            {
                string bound;
                bool has = _bindings.TryGetValue(account, out bound);
                if (path == "bind_account")
                {
                    if (has) return ACCOUNT_BOUND;
                    if (_bindings.ContainsValue(fb)) return FB_BOUND;
                    _bindings[account] = fb;
                    return OK_BIND;
                }
                if (path == "unbind_account")
                {
                    if (!has || bound != fb) return NOT_BOUND;
                    _bindings.Remove(account);
                    return OK_UNBIND;
                }
            }
            return NOT_BOUND;
        }
    }
}
