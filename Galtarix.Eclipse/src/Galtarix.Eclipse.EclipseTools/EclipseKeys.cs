/*
 * Holds key data for commands: EclipseKeysPair keeps two Windows Forms Keys values, and
 * EclipseCommand ties an EclipseKeysAction to an optional parameter object.
 */
namespace Galtarix.Eclipse.EclipseTools
{
    using System;
    using Galtarix.Eclipse.Toolkit;
    using System.Windows.Forms;

    public class EclipseKeysPair : ICloneable
    {
        private Keys m_keys;
        private Keys m_keys2;

        public Keys Keys
        {
            get { return m_keys; }
            set { m_keys = value; }
        }

        public Keys Keys2
        {
            get { return m_keys2; }
            set { m_keys2 = value; }
        }

        /// <summary>
        /// Both values start as Keys.None.
        /// </summary>
        public EclipseKeysPair()
        {
            this.Keys = Keys.None;
            this.Keys2 = Keys.None;
        }

        public EclipseKeysPair(Keys keys1, Keys keys2)
        {
            this.Keys = keys1;
            this.Keys2 = keys2;
        }

        /// <summary>
        /// MemberwiseClone copies both Keys fields, which are value types, so the clone can be
        /// changed without affecting the original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }

    public class EclipseCommand
    {
        private EclipseKeysAction m_eclipseCommandID;
        private object m_oEclipseCommandParameter;

        public EclipseKeysAction EclipseCommandID
        {
            get { return m_eclipseCommandID; }
            set { m_eclipseCommandID = value; }
        }

        public object EclipseCommandParameter
        {
            get { return m_oEclipseCommandParameter; }
            set { m_oEclipseCommandParameter = value; }
        }

        /// <summary>
        /// Leaves the parameter null, so IsHavingParameter reports false for commands built this
        /// way.
        /// </summary>
        public EclipseCommand(EclipseKeysAction eclipseCommandID)
        {
            this.EclipseCommandID = eclipseCommandID;
        }

        public EclipseCommand(EclipseKeysAction eclipseCommandID, object eclipseCommandParameter)
        {
            this.EclipseCommandID = eclipseCommandID;
            this.EclipseCommandParameter = eclipseCommandParameter;
        }

        /// <summary>
        /// True only for a non-null parameter; passing null to the two-argument constructor gives
        /// the same result as the one-argument one.
        /// </summary>
        public bool IsHavingParameter()
        {
            return (EclipseCommandParameter != null);
        }
    }

}
