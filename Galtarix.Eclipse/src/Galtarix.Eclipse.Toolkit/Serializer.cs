namespace Galtarix.Eclipse.Toolkit
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Xml;

    /// <summary>
    /// Writes named values into an XML element: one child element per value, one "Item" element per
    /// list entry, and the class version as an attribute of each ISerialize object.
    /// </summary>
    public class Serializer
    {
        internal const string c_ClassVersion = "ClassVersion";
        internal const string c_Null = "Null";
        internal const string c_Item = "Item";

        private XmlElement m_element;

        /// <summary>
        /// Serializer writing into the given element.
        /// </summary>
        public Serializer(XmlElement element)
        {
            m_element = element;
        }

        /// <summary>
        /// Writes one value under its name.
        /// </summary>
        public void Write<T>(string name, T value)
        {
            m_element.AppendChild(CreateElement(m_element.OwnerDocument, name, value));
        }

        /// <summary>
        /// Writes a list under its name. A null list is not written, so it reads back as null.
        /// </summary>
        public void WriteList<T>(string name, List<T> values)
        {
            if (values == null)
            {
                return;
            }
            XmlElement list = m_element.OwnerDocument.CreateElement(name);
            foreach (T value in values)
            {
                list.AppendChild(CreateElement(m_element.OwnerDocument, c_Item, value));
            }
            m_element.AppendChild(list);
        }

        /// <summary>
        /// Creates the element holding one value: the object's own values for ISerialize, else the
        /// value as invariant text.
        /// </summary>
        internal static XmlElement CreateElement(XmlDocument document, string name, object value)
        {
            XmlElement element = document.CreateElement(name);
            ISerialize serializable = value as ISerialize;
            if (value == null)
            {
                element.SetAttribute(c_Null, "true");
            }
            else if (serializable != null)
            {
                element.SetAttribute(c_ClassVersion, serializable.ClassVersion.ToString(CultureInfo.InvariantCulture));
                serializable.Serialize(new Serializer(element));
            }
            else
            {
                element.InnerText = TypeDescriptor.GetConverter(value.GetType()).ConvertToInvariantString(value);
            }
            return element;
        }
    }
}
