// Stand-in for Unity's bridge to Android Java (AndroidJavaClass, AndroidJavaObject). There is no
// Android activity here: a call prints the request, and a "Pay" request is answered unpaid: nothing
// is bought, and no ReceivePay comes back.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        readonly string javaName;

        public AndroidJavaObject(string className) { javaName = className; }

        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
        {
            return (T)new AndroidJavaObject(javaName + "." + fieldName);
        }

        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine("android: " + javaName + "." + methodName + "(" + string.Join(", ", args) + ") answered unpaid");
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
