/*
 * A user control for editing one scorecard block: its block type chosen from a list loaded in the
 * constructor, its parameters in a nested parameters control, and an integer weight from 1 to 100.
 * The Block setter pushes a block into the controls. The getter builds the block back from
 * whatever is currently shown, so each read reflects the latest edits. ValidateUserInput reports a
 * missing type and any parameter errors through an ErrorHelper. Changing the type raises
 * BlockNameChanged with the type's name. The weight editor turns pink and shows a range tooltip on
 * invalid input.
 */
using System;

using System.Windows.Forms;
using System.ComponentModel;

using NetUtils;
using Dalc.Score;

using NetUIResources;
using System.Drawing;

namespace ScoreCardUI
{
  public class UICardTemplateBlock : System.Windows.Forms.UserControl
  {
    #region variables

    private Block m_Block;

    #endregion

    #region properties

    private bool m_ReadOnly = false;
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool ReadOnly
    {
      get { return m_ReadOnly; }
      // Forwards the flag to all three editors, so the whole block becomes view-only together.
      set
      {
        m_ReadOnly = value;
        cbType.ReadOnly = m_ReadOnly;
        ctbParameters.ReadOnly = m_ReadOnly;
        num_Weight.ReadOnly = m_ReadOnly;
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Block Block
    {
      // Reuses the block that was assigned earlier, or creates a new one. A type is copied only
      // when one is selected, so an unselected combo leaves the block's previous type in place.
      get
      {
        if (m_Block == null)
          m_Block = new Block();

        if (cbType.SelectedItem != null)
          m_Block.BlockType = cbType.SelectedItem.DataValue as BlockType;

        m_Block.Parameters = ctbParameters.Parameters;

        // Stamps every parameter with this block's ID so the parameters point back to the block
        // they belong to.
        foreach (BlockParameter bp in m_Block.Parameters)
        {
          bp.BlockID = m_Block.ID;
        }

        m_Block.Weight = (int)num_Weight.Value;

        return m_Block;
      }
      // The type is matched by ID against the loaded list. For a null block, only the type
      // selection is cleared, and the weight and parameters keep what they showed before.
      set
      {
        m_Block = value;

        cbType.SelectedItem = null;
        if (m_Block != null)
        {
          if (m_Block.BlockType != null)
          {
            foreach (Infragistics.Win.ValueListItem vli in cbType.Items)
            {
              BlockType bltype = vli.DataValue as BlockType;

              if (bltype.ID == m_Block.BlockType.ID)
              {
                cbType.SelectedItem = vli;
                break;
              }
            }
          }

          // If the block's type is not in the list, its name is still displayed through the null
          // text, although nothing is selected.
          if (cbType.SelectedItem == null)
          {
            if (m_Block.BlockType != null)
              cbType.NullText = m_Block.BlockType.Name;
            else
              cbType.NullText = "";
          }

          num_Weight.Value = m_Block.Weight;

          ctbParameters.Parameters = m_Block.Parameters;
        }
      }
    }


    #endregion

    #region events

    public event BlockNameChangedDelegate BlockNameChanged;

    #endregion

    internal Color backWcolor = Color.White;
    /// <summary>
    /// InitializeComponent must run first because the tooltip and its range text depend on
    /// num_Weight. With the designer limits, the message is formatted with 1 and 100.
    /// </summary>
    public UICardTemplateBlock()
    {
      InitializeComponent();

      tooltip = new Infragistics.Win.ToolTip(num_Weight);
      tooltip.ToolTipText = string.Format(ResStringLoader.LoadString("InvalidValueRange"), num_Weight.MinValue, num_Weight.MaxValue);
      // Captured so that num_Weight_Validated can restore the editor's colour after an error tint.
      backWcolor = num_Weight.Appearance.BackColor2;

      foreach (BlockType bt in ScoreDalc.Instance.GetBlockTypes())
      {
        cbType.Items.Add(bt);
      }
    }

    private void m_UICardTemplateBlockParameters_Load(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Compound &amp; does not short-circuit, so the parameters are still validated and flagged
    /// even when the type is missing.
    /// </summary>
    public bool ValidateUserInput(ErrorHelper errorHelper)
    {
      bool result = true;

      if (cbType.SelectedItem == null)
      {
        errorHelper.Add(cbType);
        result = false;
      }

      result &= ctbParameters.ValidateUserInput(errorHelper);

      return result;
    }

    /// <summary>
    /// Raised only for a non-null selection. Clearing the type sends no notification.
    /// </summary>
    private void cbType_ValueChanged(object sender, EventArgs e)
    {
      if (BlockNameChanged != null)
      {
        if (cbType.SelectedItem != null)
        {
          BlockType bt = (BlockType)cbType.SelectedItem.DataValue;

          BlockNameChanged(bt.Name);
        }
      }
    }

    internal Infragistics.Win.ToolTip tooltip;
    /// <summary>
    /// The editor's location is relative to this control, so PointToScreen gives its screen
    /// position. The tooltip then appears 10 px to the right of the editor's right edge and 10 px
    /// above its top.
    /// </summary>
    private void num_Weight_ValidationError(object sender, Infragistics.Win.UltraWinEditors.ValidationErrorEventArgs e)
    {
        num_Weight.Appearance.BackColor = Color.FromArgb(255, 192, 192);
        Point pt = PointToScreen(num_Weight.Location);
        pt.Offset(num_Weight.Size.Width + 10, -10);
        tooltip.Show(pt);
    }

    /// <summary>
    /// Undoes the error display once the value passes validation.
    /// </summary>
    private void num_Weight_Validated(object sender, EventArgs e)
    {
        num_Weight.Appearance.BackColor = backWcolor;
        tooltip.Hide();
    }

    #region Component Designer generated code

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private System.ComponentModel.IContainer components;

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UICardTemplateBlock));
        this.cbType = new NetUtils.SafeUltraComboEditor();
        this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
        this.ctbParameters = new ScoreCardUI.UICardTemplateBlockParameters();
        this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
        this.num_Weight = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
        ((System.ComponentModel.ISupportInitialize)(this.cbType)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.num_Weight)).BeginInit();
        this.SuspendLayout();
        // 
        // cbType
        // 
        this.cbType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
        resources.ApplyResources(this.cbType, "cbType");
        this.cbType.Name = "cbType";
        this.cbType.ValueChanged += new System.EventHandler(this.cbType_ValueChanged);
        // 
        // ultraLabel3
        // 
        resources.ApplyResources(this.ultraLabel3, "ultraLabel3");
        this.ultraLabel3.Name = "ultraLabel3";
        // 
        // ctbParameters
        // 
        resources.ApplyResources(this.ctbParameters, "ctbParameters");
        this.ctbParameters.Name = "ctbParameters";
        this.ctbParameters.Load += new System.EventHandler(this.m_UICardTemplateBlockParameters_Load);
        // 
        // ultraLabel1
        // 
        resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
        this.ultraLabel1.Name = "ultraLabel1";
        // 
        // num_Weight
        // 
        resources.ApplyResources(this.num_Weight, "num_Weight");
        this.num_Weight.MaskInput = "nnn";
        this.num_Weight.MaxValue = 100;
        this.num_Weight.MinValue = 1;
        this.num_Weight.Name = "num_Weight";
        this.num_Weight.PromptChar = ' ';
        this.num_Weight.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
        this.num_Weight.Value = 100;
        this.num_Weight.ValidationError += new Infragistics.Win.UltraWinEditors.UltraNumericEditorBase.ValidationErrorEventHandler(this.num_Weight_ValidationError);
        this.num_Weight.Validated += new System.EventHandler(this.num_Weight_Validated);
        // 
        // UICardTemplateBlock
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.num_Weight);
        this.Controls.Add(this.ultraLabel1);
        this.Controls.Add(this.ctbParameters);
        this.Controls.Add(this.cbType);
        this.Controls.Add(this.ultraLabel3);
        this.Name = "UICardTemplateBlock";
        ((System.ComponentModel.ISupportInitialize)(this.cbType)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.num_Weight)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private NetUtils.SafeUltraComboEditor cbType;
    private Infragistics.Win.Misc.UltraLabel ultraLabel3;
    private UICardTemplateBlockParameters ctbParameters;
    private Infragistics.Win.Misc.UltraLabel ultraLabel1;
    private Infragistics.Win.UltraWinEditors.UltraNumericEditor num_Weight;

    #endregion

    #region public delegates

    /// <summary>
    /// Carries the name of the newly selected block type.
    /// </summary>
    public delegate void BlockNameChangedDelegate(string newBlockName);

    #endregion
  }
}
