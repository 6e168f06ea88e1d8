/*
 * Modes of a job dialog, from opening and creating jobs to publishing templates.
 */
namespace Galtarix.Eclipse.GeneralUI
{
	public enum JobDlgType
	{
		OpenJob,
		CreateJob,
		SaveJobAs,
		SaveJobAsTemplate,
		DeleteJobTemplates,
		RenameJob,
		PublishJobAsTemplate
	}
}
