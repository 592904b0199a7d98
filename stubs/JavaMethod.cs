// Stand-in for the outside library DllJavaMethod: evaluates a register's meaning script, a JavaScript
// expression in x (the raw value), with the Jint interpreter.
using System;
using Jint;

namespace DllJavaMethod
{
    public class JavaMethod
    {
        public bool bCallFunc(string value, string script, out string result)
        {
            try
            {
                result = new Engine().SetValue("x", double.Parse(value)).Execute(script).GetCompletionValue().ToString();
                return true;
            }
            catch (Exception ex)
            {
                result = ex.Message;
                return false;
            }
        }
    }
}
