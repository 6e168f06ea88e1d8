using System.Runtime.CompilerServices;

using Galtarix.VRS.UI.Common.IOCR;
using Galtarix.VRS.UI.Common.OCR.FR;

namespace Galtarix.VRS.UI.Common.OCR
{
	/// <summary>
	/// OCR engine factory.
	/// </summary>
	public class OCREngineFactory
	{
		/// <summary>
		/// OCREngineFactory instance;
		/// </summary>
		private static OCREngineFactory m_instance = null;

		/// <summary>
		/// FREngine instance
		/// </summary>
		private FROCREngine m_oFREngine;

		/// <summary>
		/// Protected constructor, use GetInstance.
		/// </summary>
		protected OCREngineFactory()
		{
		}

		/// <summary>
		/// Returns FREngine instance.
		/// </summary>
		/// <returns>FREngine instance</returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public IOCREngine GetFREngine()
		{
			// A disposed engine is replaced rather than returned, so callers always get a live
			// instance after DisposeFREngine9.
			if (m_oFREngine == null || (m_oFREngine != null && m_oFREngine.Disposed))
			{
				m_oFREngine = new FROCREngine();
			}
			return m_oFREngine;
		}

		/// <summary>
		/// The language of the given internal name that the engine reads, printed or hand-printed;
		/// null when it reads none of that name.
		/// </summary>
		/// <param name="internalName">Internal name of the language</param>
		/// <returns>The language, with the name shown to the user</returns>
		public OCRLanguage GetLanguage(string internalName)
		{
			OCRCapabilities capabilities = GetFREngine().Capabilities;
			return capabilities.PredefinedLanguages.Find(language => language.InternalName == internalName)
				?? capabilities.ICRSupportedLanguages.Find(language => language.InternalName == internalName);
		}

		/// <summary>
		/// Sets FREngine config.
		/// </summary>
		/// <param name="config">FREngine config</param>
		public void SetFREngineConfig(FREngineConfig config)
		{
			// The config is static on FROCREngine, so it applies to every engine, including one
			// already created.
			FROCREngine.EngineConfig = config;
		}

		/// <summary>
		/// Returns true if engine supposed to process pages in remote process
		/// </summary>
		/// <returns></returns>
		public bool UseRemoteProcess()
		{
			// With no config set, remote processing is the default.
			return FROCREngine.EngineConfig == null || FROCREngine.EngineConfig.UseRemoteProcess;
		}

		/// <summary>
		/// Disposes FREngine 9
		/// </summary>
		public void DisposeFREngine9()
		{
			// DisposeFREngine9 is not synchronized, unlike GetFREngine, so calling both from
			// different threads can race on m_oFREngine.
			if (m_oFREngine == null) return;

			if (!m_oFREngine.Disposed)
				m_oFREngine.Dispose();

			m_oFREngine = null;
		}

		/// <summary>
		/// Returns OCREngineFactory instance.
		/// </summary>
		/// <returns>OCREngineFactory instance</returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		static public OCREngineFactory GetInstance()
		{
			// The Synchronized attribute on a static method locks the type, so only one factory is
			// ever created.
			if (null == m_instance)
			{
				m_instance = new OCREngineFactory();
			}
			return m_instance;
		}
	}
}
