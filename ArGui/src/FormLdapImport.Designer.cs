namespace ArGui
{
  partial class FormLdapImport
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose( bool disposing )
    {
      if( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FormLdapImport ) );
      this.ucLdapSettings = new ArGui.UCLdapSettings();
      this.ucImportUsers = new ArGui.UCImportUsers();
      this.ucImportGroups1 = new ArGui.UCImportGroups();
      this.ucLdapImportReport1 = new ArGui.UCLdapImportReport();
      this.m_PagePanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_PagePanel
      // 
      this.m_PagePanel.AccessibleDescription = null;
      this.m_PagePanel.AccessibleName = null;
      resources.ApplyResources( this.m_PagePanel, "m_PagePanel" );
      this.m_PagePanel.BackgroundImage = null;
      m_PagePanel.Controls.Add( ucLdapImportReport1 );
      m_PagePanel.Controls.Add( ucImportGroups1 );
      m_PagePanel.Controls.Add( ucImportUsers );
      m_PagePanel.Controls.Add( ucLdapSettings );
      this.m_PagePanel.Font = null;
      // 
      // ucLdapSettings
      // 
      this.ucLdapSettings.AccessibleDescription = null;
      this.ucLdapSettings.AccessibleName = null;
      resources.ApplyResources( this.ucLdapSettings, "ucLdapSettings" );
      this.ucLdapSettings.BackgroundImage = null;
      this.ucLdapSettings.Font = null;
      this.ucLdapSettings.Name = "ucLdapSettings";
      this.ucLdapSettings.ValuesTable = null;
      // 
      // ucImportUsers
      // 
      this.ucImportUsers.AccessibleDescription = null;
      this.ucImportUsers.AccessibleName = null;
      resources.ApplyResources( this.ucImportUsers, "ucImportUsers" );
      this.ucImportUsers.BackgroundImage = null;
      this.ucImportUsers.Font = null;
      this.ucImportUsers.Name = "ucImportUsers";
      this.ucImportUsers.ValuesTable = null;
      // 
      // ucImportGroups1
      // 
      this.ucImportGroups1.AccessibleDescription = null;
      this.ucImportGroups1.AccessibleName = null;
      resources.ApplyResources( this.ucImportGroups1, "ucImportGroups1" );
      this.ucImportGroups1.BackgroundImage = null;
      this.ucImportGroups1.Font = null;
      this.ucImportGroups1.MinimumSize = new System.Drawing.Size( 410, 347 );
      this.ucImportGroups1.Name = "ucImportGroups1";
      this.ucImportGroups1.ValuesTable = null;
      // 
      // ucLdapImportReport1
      // 
      this.ucLdapImportReport1.AccessibleDescription = null;
      this.ucLdapImportReport1.AccessibleName = null;
      resources.ApplyResources( this.ucLdapImportReport1, "ucLdapImportReport1" );
      this.ucLdapImportReport1.BackgroundImage = null;
      this.ucLdapImportReport1.Font = null;
      this.ucLdapImportReport1.Name = "ucLdapImportReport1";
      this.ucLdapImportReport1.ValuesTable = null;
      // 
      // FormLdapImport
      // 
      this.AccessibleDescription = null;
      this.AccessibleName = null;
      resources.ApplyResources( this, "$this" );
      this.BackgroundImage = null;
      this.Font = null;
      this.Name = "FormLdapImport";
      this.ShowInTaskbar = false;
      this.m_PagePanel.ResumeLayout( false );
      this.ResumeLayout( false );

    }

    #endregion

    private ArGui.UCLdapSettings ucLdapSettings;
    private ArGui.UCImportUsers ucImportUsers;
    private ArGui.UCImportGroups ucImportGroups1;
    private ArGui.UCLdapImportReport ucLdapImportReport1;
  }
}
