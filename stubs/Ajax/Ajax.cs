// Stand-in for the Ajax library that the panel's pages call (not served by NuGet).
// Utility.RegisterTypeForAjax writes a script object per type, with a function per [AjaxMethod];
// AjaxHandlerFactory (ajax/*.ashx in web.config) runs the method and answers JSON { value, error }.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.Compilation;
using System.Web.Script.Serialization;
using System.Web.SessionState;
using System.Web.UI;

namespace Ajax
{
    public enum HttpSessionStateRequirement { None, Read, ReadWrite }

    [AttributeUsage(AttributeTargets.Method)]
    public class AjaxMethodAttribute : Attribute
    {
        public HttpSessionStateRequirement Session;
        public AjaxMethodAttribute() : this(HttpSessionStateRequirement.None) { }
        public AjaxMethodAttribute(HttpSessionStateRequirement session) { Session = session; }
    }

    public static class Utility
    {
        // 调用: 最后一个参数为函数时异步, 该函数收到 { value, error }; 否则同步返回它
        const string Core = @"var Ajax = window.Ajax || {};
Ajax.type = function (name, url, methods) {
  var o = window, p = name.split('.');
  for (var i = 0; i < p.length; i++) o = o[p[i]] = o[p[i]] || {};
  for (var m in methods) o[m] = Ajax.method(url, m, methods[m]);
};
Ajax.method = function (url, m, names) {
  return function () {
    var a = arguments, n = a.length, cb = n > 0 && typeof a[n - 1] == 'function' ? a[--n] : null;
    var body = '_method=' + encodeURIComponent(m), x = new XMLHttpRequest();
    for (var i = 0; i < n && i < names.length; i++)
      if (a[i] != null) body += '&' + names[i] + '=' + encodeURIComponent(a[i]);
    var res = function () {
      try { return JSON.parse(x.responseText); } catch (e) { return { value: null, error: 'HTTP ' + x.status }; }
    };
    x.open('POST', url, cb != null);
    x.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded; charset=utf-8');
    if (cb) x.onreadystatechange = function () { if (x.readyState == 4) cb(res()); };
    x.send(body);
    return cb ? null : res();
  };
};
";

        public static void RegisterTypeForAjax(Type type)
        {
            ClientScriptManager cs = ((Page)HttpContext.Current.Handler).ClientScript;
            cs.RegisterClientScriptBlock(typeof(Utility), "Ajax", Core, true);
            JavaScriptSerializer json = new JavaScriptSerializer();
            Dictionary<string, string[]> methods = new Dictionary<string, string[]>();
            foreach (MethodInfo m in type.GetMethods())
                if (m.IsDefined(typeof(AjaxMethodAttribute), true))
                    methods[m.Name] = Array.ConvertAll(m.GetParameters(), p => p.Name);
            string url = VirtualPathUtility.ToAbsolute("~/ajax/" + type.FullName + ".ashx");
            cs.RegisterClientScriptBlock(typeof(Utility), type.FullName, "Ajax.type(" + json.Serialize(type.FullName) + ","
                + json.Serialize(url) + "," + json.Serialize(methods) + ");\n", true);
        }
    }

    // ajax/<类型全名>.ashx, 表单字段 _method 与各参数名
    public class AjaxHandlerFactory : IHttpHandlerFactory
    {
        public IHttpHandler GetHandler(HttpContext context, string requestType, string url, string pathTranslated)
        {
            string name = Path.GetFileNameWithoutExtension(context.Request.FilePath);
            Type type = BuildManager.GetType(name, false);
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                if (type == null) type = a.GetType(name);
            MethodInfo method = null;
            if (type != null)
                foreach (MethodInfo m in type.GetMethods())
                    if (m.Name == context.Request.Form["_method"] && m.IsDefined(typeof(AjaxMethodAttribute), true)) method = m;
            // None 与 Read 都给只读 Session: 面板的类在无参数的 [AjaxMethod] 里也读登录状态
            AjaxHandler h = method != null && ((AjaxMethodAttribute)Attribute.GetCustomAttribute(method, typeof(AjaxMethodAttribute), true)).Session
                == HttpSessionStateRequirement.ReadWrite ? (AjaxHandler)new ReadWriteHandler() : new ReadHandler();
            h.Type = type;
            h.Method = method;
            return h;
        }

        public void ReleaseHandler(IHttpHandler handler) { }
    }

    public abstract class AjaxHandler : IHttpHandler
    {
        public Type Type;
        public MethodInfo Method;
        public bool IsReusable { get { return false; } }

        public void ProcessRequest(HttpContext context)
        {
            object value = null;
            string error = null;
            try
            {
                if (Method == null) throw new MissingMethodException(context.Request.FilePath, context.Request.Form["_method"]);
                ParameterInfo[] ps = Method.GetParameters();
                object[] args = new object[ps.Length];
                for (int i = 0; i < ps.Length; i++)
                {
                    string s = context.Request.Form[ps[i].Name];
                    Type t = ps[i].ParameterType;
                    args[i] = s != null ? Convert.ChangeType(s, t, CultureInfo.InvariantCulture) : t.IsValueType ? Activator.CreateInstance(t) : null;
                }
                // 页面类由 HttpContext.Current 取得 Session/Request
                value = Method.Invoke(Method.IsStatic ? null : Activator.CreateInstance(Type), args);
            }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                error = e.Message;
            }
            context.Response.ContentType = "application/json; charset=utf-8";
            Dictionary<string, object> res = new Dictionary<string, object>();
            res["value"] = value;
            res["error"] = error;
            context.Response.Write(new JavaScriptSerializer().Serialize(res));
        }
    }

    public class ReadHandler : AjaxHandler, IReadOnlySessionState { }
    public class ReadWriteHandler : AjaxHandler, IRequiresSessionState { }
}
