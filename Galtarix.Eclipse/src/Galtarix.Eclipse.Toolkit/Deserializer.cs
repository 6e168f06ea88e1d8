namespace Galtarix.Eclipse.Toolkit
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Xml;

    /// <summary>
    /// Reads named values back from an element written by Serializer.
    /// </summary>
    public class Deserializer
    {
        private XmlElement m_element;

        /// <summary>
        /// Deserializer reading from the given element.
        /// </summary>
        public Deserializer(XmlElement element)
        {
            m_element = element;
        }

        /// <summary>
        /// Reads one value. A name the data lacks gives the type's default value.
        /// </summary>
        public T Read<T>(string name)
        {
            XmlElement element = m_element[name];
            if (element == null)
            {
                return default(T);
            }
            return ReadElement<T>(element);
        }

        /// <summary>
        /// Reads a list. A name the data lacks gives null.
        /// </summary>
        public List<T> ReadList<T>(string name)
        {
            XmlElement list = m_element[name];
            if (list == null)
            {
                return null;
            }
            List<T> values = new List<T>();
            foreach (XmlNode node in list.ChildNodes)
            {
                XmlElement item = node as XmlElement;
                if (item != null && item.Name == Serializer.c_Item)
                {
                    values.Add(ReadElement<T>(item));
                }
            }
            return values;
        }

        /// <summary>
        /// Reads the value held by one element; an ISerialize object is created and given the
        /// class version stored with it.
        /// </summary>
        internal static T ReadElement<T>(XmlElement element)
        {
            if (element.GetAttribute(Serializer.c_Null) == "true")
            {
                return default(T);
            }
            if (typeof(ISerialize).IsAssignableFrom(typeof(T)))
            {
                ISerialize value = (ISerialize)Activator.CreateInstance(typeof(T), true);
                int classVersion = int.Parse(element.GetAttribute(Serializer.c_ClassVersion), CultureInfo.InvariantCulture);
                value.Deserialize(new Deserializer(element), classVersion);
                return (T)value;
            }
            return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(element.InnerText);
        }
    }
}
