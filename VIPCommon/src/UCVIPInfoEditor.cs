/*
 * Edits a VIPInfo object. Assigning VIPItem copies its name, company, position and comments into
 * the text editors and passes its phone list to the phones box. Reading VIPItem first writes the
 * editor text back into the object. TextMessage switches between a message label and the editor
 * panel. Each text edit or phone change runs ValidateVip, which raises OnCanSaveInfo when it has a
 * subscriber.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Dalc.VIP;
using Infragistics.Win.UltraWinEditors;
using RALMEFEN.Utils;

namespace VIPCommon
{
#region VipInfo editor
/// <summary>
/// VipInfo Editor
/// </summary>
public partial class UCVIPInfoEditor : UserControl
{
#region Fields
private VIPInfo m_vipItem = null; // VIP to show / edit
public event CanSaveVipInfoDelegate OnCanSaveInfo;
#endregion Fields

#region Properties

#region VIPItem
/// <summary>
/// VIP to show / edit
/// </summary>
[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public VIPInfo VIPItem
{
    // The getter has a side effect: each read overwrites the object's fields with the current
    // editor text, so callers receive unsaved edits.
    get
    {
        // Обновим информацию о вип-е в поле, если уже загрузили инфо.
        if (null != m_vipItem)
            SetVipInfo();

        return m_vipItem;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    set
    {
        // This is a reference comparison, so assigning the same instance again does not reload the
        // editors and keeps the user's edits.
        if (m_vipItem != value)
        {
            m_vipItem = value;
            Reinitialize();
        }
    }
}
#endregion VIPItem

#region Reinitialize
/// <summary>
/// Reinitialize control
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
public void Reinitialize()
{
    try
    {
        // With no VIP, the select prompt replaces the panel and nothing is loaded.
        if (null == m_vipItem)
        {
            // Если не знаем что отображать, то пусть хотя бы выведет просьбу выбрать VIP
            this.TextMessage = Localization.SelectVIP;
            return;
        }

        try
        {
            // The loading text shows while the fields are filled, and the finally block clears it
            // so the panel reappears. Reading VIPItem in the log call also copies the just-loaded
            // text back into m_vipItem.
            this.TextMessage = Localization.Loading;
            InitializeVipInfo();
            InitializeVipPhone();
            Log.Instance.Debug("[UCVIPInfoEditor.Reinitialize] Successfully loaded vip '{0}'", VIPItem.Id);
        }
        finally
        {
            this.TextMessage = null;
        }
    }
    catch (Exception ex)
    {
        Log.Instance.Exception(ex).Error("UCVIPInfoEditor.Reinitialize()!");
        // This runs after the finally block has cleared the message, so the error text stays
        // visible in place of the editors.
        this.TextMessage = VipHelper.GetUserError(ex);
    }
}
#endregion Reinitialize
#region TextMessage
/// <summary>
/// Выводимое вместо контролов сообщение. Если пустое, то выводятся контролы.
/// </summary>
[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public string TextMessage
{
    get { return lblMessage.Text; }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    set
    {
        lblMessage.Text = value;
        // A message that is only whitespace counts as empty, so the panel is shown.
        bool msgShow = !string.IsNullOrWhiteSpace(lblMessage.Text);
        lblMessage.Visible = msgShow;
        pMain.Visible = !msgShow;
    }
}
#endregion TextMessage
#endregion Properties

#region Private methods

#region InitializeVipPhone
/// <summary>
/// Initialize VIP phone
/// </summary>
private void InitializeVipPhone()
{
    // An empty list gets one blank VIPPhone so the phones box has a row to edit; this adds it to
    // the VIP's own list.
    if (m_vipItem.Phones.Count == 0)
    {
        m_vipItem.Phones.Add(new VIPPhone());
    }

    this.ucPhonesBox1.Phones = m_vipItem.Phones;
}
#endregion InitializeVipPhone
#region InitializeVipInfo
/// <summary>
/// Initialize VIP name, company, position and comments
/// </summary>
private void InitializeVipInfo()
{
    uteName.Text = m_vipItem.Name;
    uteCompany.Text = m_vipItem.Company;
    utePosition.Text = m_vipItem.Position;
    uteComments.Text = m_vipItem.Comments;
}
#endregion InitializeVipInfo

#region SetVipInfo
/// <summary>
/// Updates VIP Info
/// </summary>
private void SetVipInfo()
{
    if (null != m_vipItem)
    {
        m_vipItem.Name = uteName.Text;
        m_vipItem.Company = uteCompany.Text;
        m_vipItem.Position = utePosition.Text;
        m_vipItem.Comments = uteComments.Text;
    }
}
#endregion SetVipInfo
#endregion Private methods

#region Constructor
public UCVIPInfoEditor()
{
    InitializeComponent();

    // Phone edits go through the same validation as text edits.
    this.ucPhonesBox1.OnPhoneChanged += new EventHandler(txtBoxValueChanged);
}
#endregion Constructor

#region txtBoxValueChanged
private void txtBoxValueChanged(object sender, EventArgs e)
{
    ValidateVip();
}
private bool ValidateVip()
{
    // Saving is allowed only when some phone has a non-blank number and the name is not blank. For
    // example, numbers "" and "123" with name "Ann" give true; the same phones with name " " give
    // false. A null phone list gives false. With no subscriber, the method returns false without
    // checking anything.
    bool can = false;
    if (OnCanSaveInfo != null)
    {
        if (ucPhonesBox1.Phones != null)
        {
            foreach (var ph in ucPhonesBox1.Phones)
            {
                if (!string.IsNullOrWhiteSpace(ph.Number))
                { 
                    can = true;
                    break;
                }
            }
            if (string.IsNullOrWhiteSpace(uteName.Text))
                can = false;
        }
        OnCanSaveInfo(can);
    }

    return can;
}
#endregion txtBoxValueChanged

#region ICanSaveVipInfo Members
/// <summary>
/// Delegate запроса разрешить сохранение инфы
/// </summary>
public delegate void CanSaveVipInfoDelegate(bool _can);
#endregion



}
#endregion VipInfo editor
}
