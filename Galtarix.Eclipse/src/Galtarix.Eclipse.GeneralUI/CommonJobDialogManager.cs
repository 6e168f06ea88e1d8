/*
 * Drives a CommonJobDialog form for one job operation chosen at construction: open, create, save
 * as, save as template, publish as template or delete templates. The constructor hooks the
 * dialog's events. On Load the handler refreshes the lists of the instance returned by
 * JobsManager.GetInstance, fills the tree list with job or template rows, and sets labels and
 * controls for the type. Typing a name focuses the matching row, and focusing a row copies its
 * name back into the name box. The OK click carries out the operation through JobsManager and sets
 * DialogResult to None when the dialog must stay open; Dispose unhooks every handler and disposes
 * the form.
 */
using System;

using Galtarix.Eclipse.GeneralUI.Properties;

using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.VRS.UI.Common.Tools;

using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace Galtarix.Eclipse.GeneralUI
{
	/// <summary>
	/// The CommonJobDialogManager class shows a dialog to begin a opening jobs,
	/// create a new job, save a job as and so on.
	/// </summary>
	public class CommonJobDialogManager:IDisposable
	{
		/// <summary>
		/// Form owned by this manager, created in the constructor and disposed in Dispose(bool).
		/// </summary>
		private CommonJobDialog m_Dialog;
		/// <summary>
		/// Chosen once at construction; selects the listed rows, the labels and the action taken on
		/// OK.
		/// </summary>
		private JobDlgType m_Type;
		private JobsManager m_JobsManager;
		/// <summary>
		/// Set after the first Dispose call so that later calls do nothing.
		/// </summary>
		private bool m_bDisposed = false;

		/// <summary>
		/// Show the common job dialog with one of the dialog type.
		/// It will return the dialogresult.
		/// </summary>
		/// <param name="type">The dialog type can be:
		/// OpenJob, CreateJob,
		/// SaveJobAs, SaveJobAsTemplate, PublishJobAsTemplate, DeleteJobTemplates</param>
		/// <returns>The dialog result</returns>
		internal static DialogResult Show(JobDlgType type)
		{
			// The using block disposes the manager and its form once the modal dialog closes, even
			// if ShowDialog throws; the result is returned before disposal.
			using(CommonJobDialogManager jobDialog = new CommonJobDialogManager(type))
			{
				return jobDialog.ShowDialog();
			}
		}

		/// <summary>
		/// Construct the CommonJobDialog manager
		/// </summary>
		/// <param name="type">The dialog type can be:
		/// OpenJob, CreateJob,
		/// SaveJobAs, SaveJobAsTemplate, PublishJobAsTemplate, DeleteJobTemplates</param>
		public CommonJobDialogManager(JobDlgType type)
		{
			m_JobsManager = JobsManager.GetInstance();

			m_Dialog = new CommonJobDialog();

			m_Type = type;

			// All handlers are attached before ShowDialog, so Load and Shown fire into this
			// manager when the form opens.
			m_Dialog.Load += new EventHandler(Dialog_Load);
			m_Dialog.Shown += new EventHandler(Dialog_Shown);
			m_Dialog.ok.Click += new EventHandler(Dialog_ok_Click);
			m_Dialog.jobsList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.jobsList_FocusedNodeChanged);
			m_Dialog.jobsList.MouseDoubleClick += new MouseEventHandler(jobsList_MouseDoubleClick);
            // Replaces the tree list's default sort comparison for the five columns filled in
            // Dialog_Load.
            m_Dialog.jobsList.CompareNodeValues += new DevExpress.XtraTreeList.CompareNodeValuesEventHandler(jobsList_CompareNodeValues);

			m_Dialog.jobName.TextChanged += new EventHandler(jobName_TextChanged);
		}

		/// <summary>
		/// Show the common job dialog as modal.
		/// </summary>
		/// <returns>The dialog result</returns>
		public DialogResult ShowDialog()
		{
			return m_Dialog.ShowDialog();
		}
	
		/// <summary>
		/// Get the text of Job Name in dialog.
		/// </summary>
		public string JobName
		{
			get
			{
				return m_Dialog.jobName.Text;
			}
		}

		/// <summary>
		/// Get the selected job template's name.
		/// </summary>
		public string JobTemplate
		{
			get
			{
				// Index 0 is the no-template entry that Dialog_Load adds for CreateJob, so no
				// selection or index 0 both give an empty string, which Dialog_ok_Click reads as a
				// plain new job; index 2 gives the second template name.
				if (m_Dialog.jobListCombo.SelectedItem == null || m_Dialog.jobListCombo.SelectedIndex <= 0)
				{
					return String.Empty;
				}
				return m_Dialog.jobListCombo.SelectedItem.ToString();
			}
		}

		private void Dialog_Load(object sender, EventArgs e)
		{
			// Both lists are refreshed for every type, because CreateJob shows jobs in the tree
			// but fills its combo from the templates list.
			m_JobsManager.RefreshJobTemplatesList();
			m_JobsManager.RefreshJobsList();

			System.Collections.ObjectModel.ReadOnlyCollection<DiskJob> list;
			// Only the three template operations list templates; OpenJob, CreateJob and SaveJobAs
			// list jobs.
			if (m_Type == JobDlgType.SaveJobAsTemplate
				|| m_Type == JobDlgType.DeleteJobTemplates
				|| m_Type == JobDlgType.PublishJobAsTemplate)
			{
				list = m_JobsManager.JobTemplatesList;
			}
			else
			{
				list = m_JobsManager.JobsList;
			}

            // Clearing first stops rows from being added twice if Load runs again.
            m_Dialog.jobsList.Nodes.Clear();

			foreach(DiskJob job in list)
			{
                string name = job.Name;
				string lwTime = job.LastWriteTime.ToString();
				string bCount = job.BatchCount.ToString();
				int dCount, pCount;
				// For an opened job with a current batch, the counts are summed from its batches,
				// e.g. batches of 3 and 5 documents give 8; otherwise the job's stored counts are
				// used.
				if (job.IsOpened &&  job.CurrentBatch != null)
				{
					dCount = pCount = 0;
					foreach(DiskBatch batch in job.Batches)
					{
						dCount += batch.DocumentCount;
						pCount += batch.PageCount;
					}					
				}
				else
				{
					dCount = job.DocumentCount;
					pCount = job.PageCount;
				}
				
				// Column order is name, last write time, batch count, document count, page count;
				// the comparer and every node[0] lookup depend on these indexes. Parent -1 adds
				// the row at root level.
				m_Dialog.jobsList.AppendNode(
					new object[]
						{
							name, lwTime, bCount, dCount, pCount,

						}, -1);
			}
            // Starts with no focused row; FocusedNodeChanged ignores null, so the name box is left
            // for the switch below to set.
            m_Dialog.jobsList.SetFocusedNode(null);

			switch(m_Type)
			{
				case JobDlgType.OpenJob :
					m_Dialog.Text = Resources.CommonJobDialog_TitleOpenJob;
					m_Dialog.jobsListLabel.Text = Resources.CommonJobDialog_LabelJobList;
					m_Dialog.jobNameLabel.Text = Resources.CommonJobDialog_LabelJobName;
					m_Dialog.ok.Text = Resources.CommonJobDialog_LabelOpen;
					// Focusing the current job's row fires FocusedNodeChanged, which copies its
					// name and enables ok; if that name is not listed, GetTreeListNodeBy returns
					// null and no row is focused.
					if(m_JobsManager.CurrentJob != null)
					{
						m_Dialog.jobsList.SetFocusedNode(GetTreeListNodeBy(m_JobsManager.CurrentJob.Name));
					}
					else if (m_Dialog.jobsList.Nodes != null && 0 < m_Dialog.jobsList.Nodes.Count)
					{
						m_Dialog.jobsList.SetFocusedNode(m_Dialog.jobsList.Nodes[0]);
					}
                    m_Dialog.jobsList.Focus();
					break;
				case JobDlgType.CreateJob :
					m_Dialog.Text = Resources.CommonJobDialog_TitleCreateJob;
					m_Dialog.jobsListLabel.Text = Resources.CommonJobDialog_LabelJobList;
					m_Dialog.jobNameLabel.Text = Resources.CommonJobDialog_LabelJobName;
					m_Dialog.ok.Text = Resources.CommonJobDialog_LabelCreate;
					m_Dialog.jobName.Enabled = true;
					// Prefills a name suggested by JobsManager; Dialog_Shown then selects it so
					// typing replaces it.
					m_Dialog.jobName.Text = m_JobsManager.PossibleNewJobName();
					m_Dialog.jobListCombo.Visible = true;
					m_Dialog.jobListCombo.Enabled = true;
					m_Dialog.jobTemplatesLabel.Visible = true;
					m_Dialog.jobTemplatesLabel.Enabled = true;
					m_Dialog.AcceptButton = m_Dialog.ok;
					m_Dialog.ok.Enabled = true;
					m_Dialog.jobListCombo.Properties.Items.Clear();
					// The no-template entry must stay at index 0, since JobTemplate treats index 0
					// as no template; the template names follow in list order.
					m_Dialog.jobListCombo.Properties.Items.Add(Resources.CommonJobDialog_LabelNoTemplate);
					foreach(DiskJob job in m_JobsManager.JobTemplatesList)
					{
						m_Dialog.jobListCombo.Properties.Items.Add(job.Name);
					}
					m_Dialog.jobListCombo.SelectedIndex = 0;
					break;
				case JobDlgType.SaveJobAs :
					m_Dialog.Text = Resources.CommonJobDialog_TitleSaveJobAs;
					m_Dialog.jobsListLabel.Text = Resources.CommonJobDialog_LabelJobList;
					m_Dialog.jobNameLabel.Text = Resources.CommonJobDialog_LabelJobName;
					m_Dialog.ok.Text = Resources.CommonJobDialog_LabelSave;
					m_Dialog.jobName.Enabled = true;
					m_Dialog.jobName.Text = m_JobsManager.PossibleNameSaveAsJob();		
					m_Dialog.AcceptButton = m_Dialog.ok;
					m_Dialog.ok.Enabled = true;
					break;
				case JobDlgType.SaveJobAsTemplate :
					m_Dialog.Text = Resources.CommonJobDialog_TitleSaveJobAsTemplate;
					m_Dialog.jobsListLabel.Text = Resources.CommonJobDialog_LabelTemplateList;
					m_Dialog.jobNameLabel.Text = Resources.CommonJobDialog_LabelTemplateName;
					m_Dialog.ok.Text = Resources.CommonJobDialog_LabelSave;
					m_Dialog.jobName.Enabled = true;
					m_Dialog.jobName.Text = m_JobsManager.PossibleNameSaveAsJobTemplate();
					m_Dialog.AcceptButton = m_Dialog.ok;
					m_Dialog.ok.Enabled = true;
					break;
				case JobDlgType.PublishJobAsTemplate :
					m_Dialog.Text = Resources.CommonJobDialog_TitlePublishJobAsTemplate;
					m_Dialog.jobsListLabel.Text = Resources.CommonJobDialog_LabelTemplateList;
					m_Dialog.jobNameLabel.Text = Resources.CommonJobDialog_LabelTemplateName;
					m_Dialog.ok.Text = Resources.CommonJobDialog_LabelPublish;
					m_Dialog.jobName.Enabled = true;
					m_Dialog.jobName.Text = m_JobsManager.PossibleNameSaveAsJobTemplate();
					m_Dialog.AcceptButton = m_Dialog.ok;
					m_Dialog.ok.Enabled = true;
					break;
				case JobDlgType.DeleteJobTemplates:
					m_Dialog.Text = Resources.CommonJobDialog_TitleDeleteJobTemplate;
					m_Dialog.jobsListLabel.Text = Resources.CommonJobDialog_LabelTemplateList;
					m_Dialog.jobNameLabel.Text = Resources.CommonJobDialog_LabelTemplateName;
					m_Dialog.ok.Text = Resources.CommonJobDialog_LabelDelete;
					// Multi-select lets several templates be deleted in one confirmation. ok is
					// only enabled here once a row gets focus.
					m_Dialog.jobsList.OptionsSelection.MultiSelect = true;
					m_Dialog.jobsList.Focus();
					break;
			}
		}

		private void Dialog_Shown(object sender, EventArgs e)
		{
			switch(m_Type)
			{
				
				// Only CreateJob moves focus on Shown, after the form is visible, so the suggested
				// name is focused and fully selected.
				case JobDlgType.CreateJob :
					m_Dialog.jobName.Focus();
					m_Dialog.jobName.SelectAll();
					break;
			}
		}
        private void jobsList_CompareNodeValues(object sender, DevExpress.XtraTreeList.CompareNodeValuesEventArgs e)
        {
            if (e.Column == m_Dialog.jobsList.Columns[0])
            {
                // The name column sorts by IncrementalName's CompareTo instead of plain string
                // order.
                IncrementalName name1 = new IncrementalName(e.NodeValue1.ToString());
                IncrementalName name2 = new IncrementalName(e.NodeValue2.ToString());
                // Result is set only for ascending or descending sorts; otherwise the event's
                // result is left as it came.
                if (e.SortOrder == SortOrder.Ascending || e.SortOrder == SortOrder.Descending)
                {
                    e.Result = name1.CompareTo(name2);
                }
            }
            if (e.Column == m_Dialog.jobsList.Columns[1])
            {
                if (e.SortOrder == SortOrder.Ascending || e.SortOrder == SortOrder.Descending)
                {
                    // The time strings written by Dialog_Load with DateTime.ToString are parsed
                    // back here with DateTime.Parse to compare them as times and give -1, 1 or 0.
                    if (DateTime.Parse(e.NodeValue1.ToString()) < DateTime.Parse(e.NodeValue2.ToString()))
                    {
                        e.Result = -1;
                        return;
                    }
                    if (DateTime.Parse(e.NodeValue1.ToString()) > DateTime.Parse(e.NodeValue2.ToString()))
                    {
                        e.Result = 1;
                        return;
                    }
                    e.Result= 0;
                }
            }
            else if (e.Column == m_Dialog.jobsList.Columns[2]
                        || e.Column == m_Dialog.jobsList.Columns[3]
                        || e.Column == m_Dialog.jobsList.Columns[4])
            {
                if (e.SortOrder == SortOrder.Ascending || e.SortOrder == SortOrder.Descending)
                {
                    // A "-" value sorts before any number and two "-" values are equal; other
                    // values are parsed as ints, e.g. "9" before "10", where string order would
                    // reverse them.
                    if(e.NodeValue1.ToString().Equals("-") && e.NodeValue2.ToString().Equals("-"))
                    {
                        e.Result = 0;
                        return;
                    }
                    if(e.NodeValue1.ToString().Equals("-"))
                    {
                        e.Result = -1;
                        return;
                    }
                    if (e.NodeValue2.ToString().Equals("-"))
                    {
                        e.Result = 1;
                        return;
                    }
                    if (int.Parse(e.NodeValue1.ToString()) < int.Parse(e.NodeValue2.ToString()))
                    {
                        e.Result = -1;
                        return;
                    }
                    if (int.Parse(e.NodeValue1.ToString()) > int.Parse(e.NodeValue2.ToString()))
                    {
                        e.Result = 1;
                        return;
                    }
                    e.Result = 0;
                }
            }
        }

        private void jobsList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-click acts like OK only when a row is focused; FocusedNodeChanged sets
            // AcceptButton to ok whenever a row gains focus.
            if(m_Dialog.jobsList.FocusedNode != null)
            {
                m_Dialog.AcceptButton.PerformClick();
            }
        }

		private void Dialog_ok_Click(object sender, EventArgs e)
		{
			try
			{
				switch (m_Type)
				{
					case JobDlgType.OpenJob :
						// Switching to a different job first goes through AskAndPublish; reopening
						// the current job by name skips it, and Cancel returns without opening.
						if(m_JobsManager != null && m_JobsManager.CurrentJob != null && 
							!m_JobsManager.CurrentJob.Name.Equals(JobName))
						{
							if(m_JobsManager.AskAndPublish() == DialogResult.Cancel)
							{
								return;
							}
						}

						Form mainForm = EclipseToolsManager.GetInstance().MainForm.GetMainForm();
						Cursor oldCursor = mainForm.Cursor;
						try
						{
							// The main form shows a wait cursor while the job opens; finally
							// restores the old cursor even when OpenJob throws into the catch
							// below.
							mainForm.Cursor = Cursors.WaitCursor;

							m_JobsManager.OpenJob(JobName);
						}
						finally
						{
							mainForm.Cursor = oldCursor;
						}
						break;
					case JobDlgType.CreateJob :
						if(m_JobsManager != null)
						{
							// Creating always goes through AskAndPublish first; Cancel returns
							// before anything is created.
							if(m_JobsManager.AskAndPublish() == DialogResult.Cancel)
							{
								return;
							}
						}
						if(JobTemplate.Equals(String.Empty))
						{
							m_JobsManager.NewJob(JobName);
						}
						else
						{
							m_JobsManager.NewJobFromTemplate(JobName, JobTemplate);
						}
						break;
					case JobDlgType.DeleteJobTemplates:
						// Cleared first so the dialog stays open unless the user confirms; it is
						// set to OK only after the deletes.
						m_Dialog.DialogResult = DialogResult.None;
						System.Collections.Generic.List<string> templates = new System.Collections.Generic.List<string>();
						for(int i=0; i<m_Dialog.jobsList.Selection.Count; i++)
						{
							if(m_Dialog.jobsList.Selection[i] != null)
							{
								// Column 0 holds the template name; null selection entries are
								// skipped.
								templates.Add(m_Dialog.jobsList.Selection[i][0].ToString());
							}
						}
						
						if(templates.Count > 0)
						{
                            // The default button is the second one, No; an empty selection shows
                            // no prompt and leaves the dialog open.
                            if (DialogResult.Yes == EclipseMessageBox.ShowMessage(m_Dialog, Resources.CommonJobDialog_PromptDeleteJobTemplate, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
							{
								foreach (string item in templates)
								{
									m_JobsManager.DeleteJobTemplate(item);
								}
								m_Dialog.DialogResult = DialogResult.OK;
							}
						}
						break;
					// Reached by SaveJobAs, SaveJobAsTemplate and PublishJobAsTemplate; only
					// SaveJobAs goes through AskAndPublish.
					default:
						if(m_Type == JobDlgType.SaveJobAs)
						{
							if(m_JobsManager != null)
							{
								if(m_JobsManager.AskAndPublish() == DialogResult.Cancel)
								{
									return;
								}
							}
						}
						// PublishJobAsTemplate is not SaveJobAsTemplate, so it gets the job
						// overwrite prompt; the prompt is formatted with JobName.
						string prompt = m_Type == JobDlgType.SaveJobAsTemplate
							? Resources.CommonJobDialog_PromptOverwriteJobTemplate
							: Resources.CommonJobDialog_PromptOverwriteJob;
                        // The overwrite prompt appears only when the name exactly matches a listed
                        // row; declining keeps the dialog open and saves nothing.
                        if (GetTreeListNodeBy(JobName) != null && DialogResult.Yes != EclipseMessageBox.ShowMessage(m_Dialog, String.Format(prompt, JobName)
                            , MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
						{
							m_Dialog.DialogResult = DialogResult.None;
						}
						else
						{
							switch (m_Type)
							{
								case JobDlgType.SaveJobAs :
									m_JobsManager.SaveCurrentJobAs(JobName, true);
									break;
								case JobDlgType.SaveJobAsTemplate :
									m_JobsManager.SaveCurrentJobAsTemplate(JobName, true);
									break;
								// Publishing calls the same template save as SaveJobAsTemplate,
								// with the same second argument of true.
								case JobDlgType.PublishJobAsTemplate :
									m_JobsManager.SaveCurrentJobAsTemplate(JobName, true);
									break;
							}
						}
						break;
				}
			}
			catch(CommonException.EclipseException exception)
			{
				if (exception is EclipseCommonException &&
					(exception as EclipseCommonException).ErrorCode == (int)StorageExceptionEnum.STORAGE_EXC_DISK_FULL)
				{
                    // A disk-full storage error from an EclipseCommonException is shown as the
                    // file-system-full job exception instead of the raw error; any other
                    // EclipseException is shown as it is.
                    EclipseMessageBox.ShowException(this, ExceptionFactory.CreateException(JobExceptionEnum.JOB_EXC_FILESYSTEM_FULL));
					// Only EclipseException is caught here; in both branches DialogResult None
					// keeps the dialog open after the error is shown.
					m_Dialog.DialogResult = DialogResult.None;
				}
				else
				{
                    EclipseMessageBox.ShowException(this, exception);
					m_Dialog.DialogResult = DialogResult.None;
				}				
			}
		}

		private void jobName_TextChanged(object sender, EventArgs e)
		{
			// Each row whose name exactly and case-sensitively matches the typed text gets focus,
			// the last one if several match; with no match, focus stays where it was.
			foreach(DevExpress.XtraTreeList.Nodes.TreeListNode node in m_Dialog.jobsList.Nodes)
			{
				if(node[0].ToString().Equals(JobName))
				{
					m_Dialog.jobsList.SetFocusedNode(node);
				}
			}
		}

		private void jobsList_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
		{
			// A null focus, such as the one set in Dialog_Load, leaves the name box and ok
			// unchanged.
			if(m_Dialog.jobsList.FocusedNode != null)
			{
				m_Dialog.jobName.Text = m_Dialog.jobsList.FocusedNode[0].ToString();
				// This is the only place that enables ok for OpenJob and DeleteJobTemplates, so
				// those types need a focused row before ok works.
				m_Dialog.AcceptButton = m_Dialog.ok;
				m_Dialog.ok.Enabled = true;
			}
		}

		/// <summary>
		/// Returns the first row whose column 0 equals the name by exact string equality, or null
		/// when none does; OpenJob focus and the overwrite check both rely on the null case.
		/// </summary>
		private DevExpress.XtraTreeList.Nodes.TreeListNode GetTreeListNodeBy(string jobName)
		{
			DevExpress.XtraTreeList.Nodes.TreeListNode Node=null;
			if (m_Dialog.jobsList.Nodes!=null )				
				foreach(DevExpress.XtraTreeList.Nodes.TreeListNode node in m_Dialog.jobsList.Nodes)
				{
					if(jobName == node[0].ToString())
					{
						Node = node;
						break;
					}
				}
			return Node;
		}
		
		protected void Dispose(bool bDisposing ) 
		{
			if( !m_bDisposed )
			{
				if( bDisposing )
				{
					// New delegates for the same method and target are equal to the ones added in
					// the constructor, so these lines remove the original handlers.
					m_Dialog.Load -= new EventHandler(Dialog_Load);
					m_Dialog.Shown -= new EventHandler(Dialog_Shown);
					m_Dialog.ok.Click -= new EventHandler(Dialog_ok_Click);
					m_Dialog.jobsList.FocusedNodeChanged -= new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.jobsList_FocusedNodeChanged);
					m_Dialog.jobsList.MouseDoubleClick -= new MouseEventHandler(jobsList_MouseDoubleClick);
                    m_Dialog.jobsList.CompareNodeValues -= new DevExpress.XtraTreeList.CompareNodeValuesEventHandler(this.jobsList_CompareNodeValues);

					m_Dialog.jobName.TextChanged -= new EventHandler(jobName_TextChanged);
				
					// Disposing the form after unhooking means no handler here can run on a
					// disposed dialog.
					m_Dialog.Dispose();
				}
			}
			m_bDisposed = true;
		}

		/// <summary>
		/// Dispose the CommonJobDialogManager.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			// The object is already cleaned up, so finalization is suppressed.
			GC.SuppressFinalize(this);
		} // Dispose
	}
}
