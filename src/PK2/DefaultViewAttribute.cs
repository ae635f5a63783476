using System;

namespace PK2
{
    /// <summary>
    /// Names the view that a view component class belongs to.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class DefaultViewAttribute : Attribute
    {
        public DefaultViewAttribute(string viewName)
        {
            ViewName = viewName;
        }

        public string ViewName { get; private set; }
    }
}
