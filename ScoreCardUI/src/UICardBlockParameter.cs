/*
 * A user control that shows one block parameter as a name label plus a drop-down list of its
 * allowed values, and reports the user's choice to listeners. Setting BlockParameter fills the
 * list, and SetParameterValue then selects the item whose ID matches the stored value. The stored
 * value stays in step with the list's selection through the ValueChanged handler. That handler
 * forwards the parameter and its new value, or null, through the ParameterValueChanged event.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using Dalc.Score;
using NetUtils;

namespace ScoreCardUI
{
  public class UICardBlockParameter : UserControl
  {
    #region variables

    /// <summary>
    /// Backing delegate for ParameterValueChanged; it is null until a handler subscribes, which is
    /// why the change handler checks it before invoking.
    /// </summary>
    private ParameterValueChangedDelegate m_ParameterChanged;

    /// <summary>
    /// Held only for callers to read and write; nothing in this control reads or sets it itself.
    /// </summary>
    private BlockParameterValue m_BlockParameterValuePrev;
    /// <summary>
    /// Last known value. It is refreshed from the combo's selection by the getter and the change
    /// handler, so it may be null when nothing is selected.
    /// </summary>
    private BlockParameterValue m_BlockParameterValue;
    private BlockParameter m_BlockParameter;

    private bool m_ReadOnly = false;

    private System.ComponentModel.IContainer components;
    private Infragistics.Win.Misc.UltraLabel labParamName;
    private SafeUltraComboEditor cbParamValues;

    #endregion

    #region events

    public event ParameterValueChangedDelegate ParameterValueChanged
    {
        add { m_ParameterChanged += value; }
        remove { m_ParameterChanged -= value; }
    }

    #endregion

    #region properties

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public BlockParameter BlockParameter
    {
      get { return m_BlockParameter; }
      // Each value is appended to the existing items without clearing them first. The stored value
      // is then re-selected, so a value assigned before the parameter is still picked once the
      // list exists.
      set
      {
        m_BlockParameter = value;
        labParamName.Text = m_BlockParameter.ParameterType.Name + ':';

        foreach (BlockParameterValue bpv in m_BlockParameter.ParameterValues)
        {
          cbParamValues.Items.Add(bpv);
        }

        SetParameterValue();
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public BlockParameterValue BlockParameterValue
    {
      // Prefers the live selection. When nothing is selected, it returns whatever was last stored
      // rather than null.
      get 
      {
        if (cbParamValues.SelectedItem != null)
          m_BlockParameterValue = cbParamValues.SelectedItem.DataValue as BlockParameterValue;

        return m_BlockParameterValue; 
      }
      set
      {
        m_BlockParameterValue = value;
        SetParameterValue();
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public BlockParameterValue BlockParameterValuePrev
    {
        get { return m_BlockParameterValuePrev; }
        set { m_BlockParameterValuePrev = value; }
    }

    /// <summary>
    /// Matches by ID, not by reference. For example, with items of ID 3, 5 and 8 and a stored value
    /// of ID 5, the second item is selected. With ID 9, or no stored value, the selection is
    /// cleared and the combo shows its "-" null text.
    /// </summary>
    private void SetParameterValue()
    {
      if ((cbParamValues.Items != null) && (m_BlockParameterValue != null))
      {
        foreach (Infragistics.Win.ValueListItem vli in cbParamValues.Items)
        {
          // Direct cast: every item is expected to carry a BlockParameterValue, since the
          // BlockParameter setter is what fills the list.
          BlockParameterValue bpv = (BlockParameterValue)vli.DataValue;
          if (bpv.ID == m_BlockParameterValue.ID)
          {
            cbParamValues.SelectedItem = vli;
            return;
          }
        }
      }

      cbParamValues.SelectedItem = null;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool IsReadOnly
    {
      get { return m_ReadOnly; }
      set
      {
        m_ReadOnly = value;
        cbParamValues.ReadOnly = m_ReadOnly;
      }
    }

    #endregion

    #region public methods
    public Control GetParameterValueControl()
    {
      return cbParamValues;
    }

    #endregion

    public UICardBlockParameter()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Selecting an item in SetParameterValue or by the user raises this when the combo reports a
    /// change. The listener receives the parameter and the new value, which is null when the
    /// selection is cleared.
    /// </summary>
    private void cbParamValues_ValueChanged(object sender, EventArgs e)
    {
      if (cbParamValues.SelectedItem == null)
        m_BlockParameterValue = null;
      else
        m_BlockParameterValue = cbParamValues.SelectedItem.DataValue as BlockParameterValue;

      if (m_ParameterChanged != null)
        m_ParameterChanged(m_BlockParameter, m_BlockParameterValue);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
      this.labParamName = new Infragistics.Win.Misc.UltraLabel();
      this.cbParamValues = new NetUtils.SafeUltraComboEditor();
      ((System.ComponentModel.ISupportInitialize)(this.cbParamValues)).BeginInit();
      this.SuspendLayout();
      // 
      // labParamName
      // 
      this.labParamName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      appearance1.TextHAlign = Infragistics.Win.HAlign.Right;
      appearance1.TextVAlign = Infragistics.Win.VAlign.Middle;
      this.labParamName.Appearance = appearance1;
      this.labParamName.Location = new System.Drawing.Point(0, 0);
      this.labParamName.Name = "labParamName";
      this.labParamName.Size = new System.Drawing.Size(166, 27);
      this.labParamName.TabIndex = 0;
      this.labParamName.Text = "Parameter name";
      // 
      // cbParamValues
      // 
      this.cbParamValues.Anchor = System.Windows.Forms.AnchorStyles.Right;
      this.cbParamValues.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
      this.cbParamValues.Location = new System.Drawing.Point(172, 3);
      this.cbParamValues.Name = "cbParamValues";
      this.cbParamValues.NullText = "-";
      this.cbParamValues.Size = new System.Drawing.Size(154, 21);
      this.cbParamValues.TabIndex = 1;
      this.cbParamValues.ValueChanged += new System.EventHandler(this.cbParamValues_ValueChanged);
      // 
      // UICardBlockParameter
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.cbParamValues);
      this.Controls.Add(this.labParamName);
      this.Name = "UICardBlockParameter";
      this.Size = new System.Drawing.Size(326, 27);
      ((System.ComponentModel.ISupportInitialize)(this.cbParamValues)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    #region public delegates

    /// <summary>
    /// Signature of the change notification: the owning parameter and the value now selected, which
    /// may be null.
    /// </summary>
    public delegate void ParameterValueChangedDelegate(BlockParameter parameter, BlockParameterValue new_value);

    #endregion
  }
}
