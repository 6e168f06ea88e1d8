/*
 * Validation script trigger points, numbered 1 to 6; no member has the value 0.
 */
namespace Galtarix.Eclipse.GeneralUI
{
	internal enum eValidationScriptTrigger
	{
		TriggerBatchLoad = 1,
		TriggerBatchUnload,
		TriggerDocumentPreProcessing,
		TriggerDocumentPostProcessing,
		TriggerFieldPreProcessing,
		TriggerFieldPostProcessing
	}
}
