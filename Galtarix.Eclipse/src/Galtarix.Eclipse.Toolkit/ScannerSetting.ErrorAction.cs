namespace Galtarix.Eclipse.Toolkit
{
    public static partial class ScannerSetting
    {
        /// <summary>
        /// What the scanner does when it finds an error, e.g. sheets fed together.
        /// </summary>
        public enum ErrorAction
        {
            /// <summary>It stops.</summary>
            Stop = 0,
            /// <summary>Same as Stop.</summary>
            ERROR_ACTION_STOP = Stop,
            /// <summary>Same as Stop: it stops on sheets fed together.</summary>
            MultiSheet = Stop,
            /// <summary>It beeps and goes on.</summary>
            ERROR_ACTION_CONTINUE = 1,
            /// <summary>Same as ERROR_ACTION_CONTINUE.</summary>
            DoubleFed = ERROR_ACTION_CONTINUE,
            /// <summary>It stops and lights its lamp.</summary>
            ScannerLight = 2,
            /// <summary>It pauses until the operator goes on.</summary>
            Pause = 3,
        }
    }
}
