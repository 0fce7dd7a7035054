using System;
using System.Windows.Forms;

namespace ArGui
{
  /// <summary>
  /// A form for importing users and groups 
  /// </summary>
  public partial class FormLdapImport : NetUtils.WizardForm
  {
    /// <summary>
    /// Creates a new instance
    /// </summary>
    public FormLdapImport()
    {
      // Builds the four pages before registering them.
      InitializeComponent();

			// register wizard pages
			base.UseDefaultPages();
    }
  }

  /// <summary>
  /// Keeps object state during mouse and key operation
  /// </summary>
  public class StateSaver<T>
  {
    private EditStates m_state;
    private T m_ref;

    /// <summary>
    /// Object state
    /// </summary>
    public EditStates State
    {
      get { return m_state; }
      set
      {
        m_state = value;
        // Setting Deleted drops the held reference to default(T), so a deleted object is no longer
        // kept alive and readers see null for reference types.
        if (m_state == EditStates.Deleted)
          m_ref = default(T);
      }
    }

    /// <summary>
    /// Object reference; 
    /// </summary>
    public T ObjectReference
    {
      get { return m_ref; }
      set { m_ref = value; }
    }

    /// <summary>
    /// Creates a new instance of state saver
    /// </summary>
    /// <param name="_state">Object State</param>
    /// <param name="_objReference">Object reference</param>
    public StateSaver(EditStates _state, T _objReference)
    {
      // Assigns the fields directly, bypassing the State setter, so a reference passed with
      // Deleted is still kept.
      m_ref = _objReference;
      m_state = _state;
    }
  }
}
