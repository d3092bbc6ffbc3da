using System;

namespace Agilent.Physics
{
    /// <summary>
    /// Names the class that is generated from the interface it marks.
    /// </summary>
    public class AutoGenerateClassFromInterfaceAttribute : Attribute
    {
        public AutoGenerateClassFromInterfaceAttribute(string className)
        {
            m_ClassName = className;
        }

        public string ClassName
        {
            get { return m_ClassName; }
        }
        protected string m_ClassName;
    }

    /// <summary>
    /// Keeps the text that gives the default of the field it marks.
    /// </summary>
    public class RequestInitStringAttribute : Attribute
    {
        public RequestInitStringAttribute(string initString)
        {
            m_InitString = initString;
        }

        public string InitString
        {
            get { return m_InitString; }
        }
        protected string m_InitString;
    }
}
