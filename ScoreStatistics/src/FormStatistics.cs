/*
 * Shows score statistics for cards grouped by card template. The constructor takes the cards, the
 * selection parameter, the time interval and the per-operator averaging settings. The Load handler
 * reloads each card, fills the template combo box and the check-box tree of template, blocks and
 * questions, and creates one tab per operator. Selecting a tab computes comparison averages and
 * maxima in GetParametersAvg, which caches them per template and operator, and hands everything to
 * StatisticsBlocks, which fills pnlMain with chart controls. Tree checks show, hide and scroll to
 * those controls, and the toolbar saves them as an image or CSV, prints them page by page, or
 * recolours chart elements. Chart colours are read from XML files on load and written back on
 * closing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Windows.Forms;

using NetUtils;
using Dalc;
using Dalc.Score;
using NetUIResources;
using ScoreStatistics.Classes;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using ConfigLib;
using UserProfile;

namespace ScoreStatistics
{
    /// <summary>
    /// The parameterless constructor only builds the controls and toolbar images. The data
    /// dictionaries and settings are filled by the eight-argument constructor and by FormMain_Load,
    /// and the handlers below read them without null checks.
    /// </summary>
    public class FormStatistics : Form
    {
        /// <summary>
        /// Список карточек.
        /// В ключе списка карточек содержится шаблон карточки.
        /// Элемент списка - конкретная реализация карточки.
        /// </summary>
        private Dictionary<CardTemplate, List<Card>> m_cardsAndCardTemplates;

        /// <summary>
        /// операторы, которые присутствуют для данного бланка
        /// </summary>
        private Dictionary<CardTemplate, List<Dalc.CTIOperator>> m_Operators;

        /// <summary>
        /// Средние по группам/подразделениям
        /// </summary>
        private Dictionary<CardTemplate, Dictionary<Guid,double>> m_cardsAvg;

        /// <summary>
        /// Операторы, по которым произведен отбор
        /// </summary>
        private Dictionary<CTIOperator, List<Card>> m_operatorCards;

        /// <summary>
        /// Тип уровня
        /// </summary>
        public enum Level
        {
            /// <summary>
            /// Бланк
            /// </summary>
            ScoreCard,

            /// <summary>
            /// Блок
            /// </summary>
            Block,

            /// <summary>
            /// Вопрос
            /// </summary>
            Parameter
        }

        /// <summary>
        /// Идентификатор отмеченного блока\вопроса
        /// (Как правило, если выпадающий список - это вопросы или блоки, то 1 невидимый резервный элемент с бланком)
        /// </summary>
        private Guid m_CheckedBlock = Guid.Empty;

        /// <summary>
        /// Блок статистики
        /// </summary>
        private StatisticsBlocks m_StatisticsBlock;

        /// <summary>
        /// Интервал времени
        /// </summary>
        private TimeInterval m_TimeInterval = null;

        /// <summary>
        /// Цветовые схемы для графиков
        /// </summary>
        private List<Infragistics.UltraChart.Resources.Appearance.PaintElement> m_PEsColumn = new List<Infragistics.UltraChart.Resources.Appearance.PaintElement>();

        /// <summary>
        /// Цветовые схемы для графиков
        /// </summary>
        private List<Infragistics.UltraChart.Resources.Appearance.PaintElement> m_PEsPie = new List<Infragistics.UltraChart.Resources.Appearance.PaintElement>();

        /// <summary>
        /// Тип параметра показателя статистики для выборки
        /// </summary>
        private StatisticsParameter m_parameterType;

        /// <summary>
        /// Параметр, по которому производится выборка
        /// </summary>
        private object m_parameter;

        /// <summary>
        /// Нажата ли клавиша CTRL
        /// </summary>
        private bool m_CTRLKeyPressed = false;

        #region Constructors

        /// <summary>
        /// Конструктор формы. 
        /// </summary>
        public FormStatistics()
        {
            // InitializeComponent must run first, because the toolbar tools looked up by key on
            // the next lines are created there.
            this.InitializeComponent();

            /*
             * Инициализация бара
             */
            this.ultraToolbarsManager1.Tools["Save"].SharedProps.AppearancesLarge.Appearance.Image = ResStringLoader.LoadImage("score_save.png");
            this.ultraToolbarsManager1.Tools["Print"].SharedProps.AppearancesLarge.Appearance.Image = ResStringLoader.LoadImage("score_print.png");
        }

        /// <summary>
        /// Конструктор формы со входными параметрами.
        /// </summary>
        /// <param name="_cardsAndCardTemplates">Список карточек. В ключе списка карточек содержится шаблон карточки. Элемент списка - конкретная реализация карточки.</param>
        /// <param name="_parameterType">Тип параметра для выборки</param>
        /// <param name="_parameter">Параметр для выборки</param>
        /// <param name="_TimeInterval">Интервал отбора</param>
        /// <param name="_BuildByDays">Формирование графиков по дням / не по дням</param>
        /// <param name="_OperatorIdType">Операторы, по которым произведен отбор</param>
        /// <param name="_OperatorAverageType">Тип средних по операторам</param>
        /// <param name="_OperatorGroupsIds">Группы, по которым идет подсчет</param>
        public FormStatistics(
            Dictionary<CardTemplate, List<Card>> _cardsAndCardTemplates,
            StatisticsParameter _parameterType,
            object _parameter,
            TimeInterval _TimeInterval,
            bool _BuildByDays,
            Dictionary<Guid, StatisticsPerson> _OperatorIdType,
            AverageType _OperatorAverageType,
            Dictionary<Guid, ArGui.CTIGroupWrapper> _OperatorGroupsIds
            )
            :this()
        {
            // The dictionary is kept by reference. InitOperators later replaces the cards inside
            // its lists, so the caller's lists change as well.
            this.m_cardsAndCardTemplates = _cardsAndCardTemplates;
            this.m_parameterType = _parameterType;
            this.m_parameter = _parameter;
            this.m_TimeInterval = _TimeInterval; 
            // m_BuildByDays is not used by this form itself and is only handed on to
            // StatisticsBlocks when a tab is built.
            this.m_BuildByDays = _BuildByDays;
            this.m_OperatorIdType = _OperatorIdType;
            this.m_OperatorAverageType = _OperatorAverageType;
            this.m_OperatorGroupsIds = _OperatorGroupsIds;

            // цвета столбцов-оценок карточек
            this.m_PEsColumn.Add(
                MakeColumnPEFromColor(Color.RoyalBlue)
                );
            // There are two column elements. Their index is the element number that
            // ColumnChartDataClicked reports, and column.xml replaces them only when it holds
            // exactly two colours.
            this.m_PEsColumn.Add(
                MakeColumnPEFromColor(Color.Crimson)
                );
          
            // цвета диаграмм
            this.m_PEsPie.Add(this.MakePiePEFromColor(Color.SteelBlue));
            this.m_PEsPie.Add(this.MakePiePEFromColor(Color.Crimson));
            this.m_PEsPie.Add(this.MakePiePEFromColor(Color.Gold));
            this.m_PEsPie.Add(this.MakePiePEFromColor(Color.SeaGreen));
            this.m_PEsPie.Add(this.MakePiePEFromColor(Color.LightCoral));
            this.m_PEsPie.Add(this.MakePiePEFromColor(Color.Teal));
            this.m_PEsPie.Add(this.MakePiePEFromColor(Color.MediumSlateBlue));
            this.m_PEsPie.Add(this.MakePiePEFromColor(Color.Olive));
            this.m_PEsPie.Add(this.MakePiePEFromColor(Color.HotPink));
            // Nine distinct pie colours plus 30 SteelBlue entries make 39 elements. LoadColors
            // therefore applies pie.xml only when it holds 39 colours, and a slice number from
            // PieChartDataClicked indexes into these 39.
            for (int i = 0; i < 30; i++)
            {
                this.m_PEsPie.Add(this.MakePiePEFromColor(Color.SteelBlue));
            }
        }

        #endregion Constructors

        /// <summary>
        /// Create a column/bar paint element from a solid color.
        /// </summary>
        /// <param name="_color"></param>
        /// <returns></returns>
        private Infragistics.UltraChart.Resources.Appearance.PaintElement MakeColumnPEFromColor(Color _color)
        {
            // Builds a gradient from the colour to itself, with fill opacity 190 fading to 106 on
            // the 0 to 255 scale, so a bar shades only in transparency. LoadColors and
            // ToolValueChanged keep this by setting Fill and FillStopColor to the same value.
            Infragistics.UltraChart.Resources.Appearance.PaintElement result = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            result.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.Gradient;
            result.Fill = _color;
            result.FillGradientStyle = Infragistics.UltraChart.Shared.Styles.GradientStyle.DiagonalLeft;
            result.FillOpacity = 190;
            result.FillStopColor = _color;
            result.FillStopOpacity = 106;
            result.Stroke = Color.DimGray;
            return result;
        }

        /// <summary>
        /// Create a pie paint element from a solid color.
        /// </summary>
        /// <param name="_color"></param>
        /// <returns></returns>
        private Infragistics.UltraChart.Resources.Appearance.PaintElement MakePiePEFromColor(Color _color)
        {
            // Builds a solid slice fill with a dark grey outline. Only Fill is later replaced, by
            // LoadColors or by the colour picker.
            Infragistics.UltraChart.Resources.Appearance.PaintElement result = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            result.Fill = _color;
            result.Stroke = Color.DarkGray;
            return result;
        }

        #region private void BuildTree(CardTemplate ct)

        /// <summary>
        /// Построение дерева параметров
        /// </summary>
        /// <param name="ct"></param>
        private void BuildTree(CardTemplate ct)
        {
            // Rebuilds the three-level tree (template, its blocks, their questions) for one
            // template and pre-checks the node that matches the selection parameter given to the
            // constructor.
            this.ultraTree1.Nodes.Clear();

            Guid checkedGUID = Guid.Empty;
            // m_parameterType decides the cast, so m_parameter must be a BlockParameterType,
            // BlockType or CardTemplate to match it, or the cast throws. Any other parameter type
            // leaves checkedGUID empty.
            switch (this.m_parameterType)
            {
                case StatisticsParameter.Parameter:
                    checkedGUID = ((BlockParameterType)this.m_parameter).ID;
                    break;
                case StatisticsParameter.Block:
                    checkedGUID = ((BlockType)this.m_parameter).ID;
                    break;
                case StatisticsParameter.ScoreCard:
                    checkedGUID = ((CardTemplate)this.m_parameter).ID;
                    break;
            }

            string headerText = ct.Name;
            // Node keys are ID strings. AfterCheck, AfterSelect and GetCheckedNodes parse them
            // back with new Guid, so every key must stay a GUID string.
            Infragistics.Win.UltraWinTree.UltraTreeNode  node = ultraTree1.Nodes.Add(ct.ID.ToString(),  headerText);
            if (ct.ID == checkedGUID)
            {
                node.CheckedState = CheckState.Checked;
                // m_CheckedBlock is not cleared at the start of this method. If nothing in the
                // template matches, it keeps the value from an earlier template.
                m_CheckedBlock = ct.ID;
            }
            node.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBox;

            foreach (Block block in ct.Blocks)
            {
                headerText = block.BlockType.ToString();
                Infragistics.Win.UltraWinTree.UltraTreeNode nodeBlock = node.Nodes.Add(block.ID.ToString(), headerText);
                // Blocks and questions match on their type ID, because the selection parameter is
                // a type. m_CheckedBlock and the node key take the instance ID, and that instance
                // ID is what StatisticsBlocks receives.
                if (block.BlockType.ID == checkedGUID)
                {
                    nodeBlock.CheckedState = CheckState.Checked;
                    m_CheckedBlock = block.ID;
                }
                nodeBlock.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBox;
                foreach (BlockParameter parameter in block.Parameters)
                {
                    headerText = parameter.ParameterType.ToString();
                    Infragistics.Win.UltraWinTree.UltraTreeNode nodeParameter = nodeBlock.Nodes.Add(parameter.ID.ToString(), headerText);
                    if (parameter.ParameterType.ID == checkedGUID)
                    {
                        nodeParameter.CheckedState = CheckState.Checked;
                        m_CheckedBlock = parameter.ID;
                    }
                    nodeParameter.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBox;
                }
            }

            // Expanding all nodes shows every question at once. The tree is at most three levels
            // deep.
            ultraTree1.ExpandAll();
        }

        #endregion private void BuildTree(CardTemplate ct)

        #region private CardTemplate InitTree()

        /// <summary>
        /// Строит дерево показателей
        /// </summary>
        /// <returns> ссылка на заполненные данными шаблон карточки - используется обработчиками, чтобы как-то узнать тип текущей карты без необходимости хранения</returns>
        private CardTemplate InitTree()
        {
            // Adds every template to the combo box and makes the first one enumerated the
            // selection. Dictionary enumeration order decides which template that is.
            Infragistics.Win.ValueListItem current = null;

            if (m_cardsAndCardTemplates != null)
            {
                foreach (CardTemplate cardTmpl in m_cardsAndCardTemplates.Keys)
                {
                    if (current == null)
                    {
                        current = cmbCardTemplates.Items.Add(cardTmpl, cardTmpl.Name);
                    }
                    else
                    {
                        cmbCardTemplates.Items.Add(cardTmpl, cardTmpl.Name);
                    }
                }

                // At least one template key is expected here, because current is read without a
                // check.
                BuildTree((CardTemplate)current.DataValue);

                // When this changes the combo value it raises cmbCardTemplates_ValueChanged. That
                // handler rebuilds the tree, the operator dictionary and the tabs for this
                // template.
                cmbCardTemplates.SelectedItem = current;

                // The returned template is not used by FormMain_Load, which reads the combo box's
                // selection instead.
                return (CardTemplate)current.DataValue;
            }
            return null;
        }

        #endregion private CardTemplate InitTree()

        #region private void InitOperators()

        private void InitOperators()
        {
            // Rebuilds m_Operators from scratch. m_cardsAvg is only reset here.
            this.m_Operators = new Dictionary<CardTemplate, List<CTIOperator>>();
            this.m_cardsAvg = new Dictionary<CardTemplate, Dictionary<Guid, double>>();
            foreach (KeyValuePair<CardTemplate, List<Card>> ct_pair in m_cardsAndCardTemplates)
            {
                for (int i = 0; i < ct_pair.Value.Count; i++)
                {
                    Card card = ct_pair.Value[i];
                    // For each template, the operator list holds each distinct operator once, in
                    // the order of that operator's first card. Contains decides what counts as a
                    // duplicate using the operator type's equality.
                    if (!m_Operators.ContainsKey(ct_pair.Key))
                    {
                        m_Operators.Add(ct_pair.Key, new List<CTIOperator>());
                        if (!m_Operators[ct_pair.Key].Contains(card.Operator))
                        {
                            m_Operators[ct_pair.Key].Add(card.Operator);
                        }
                    }
                    else
                    {
                        if (!m_Operators[ct_pair.Key].Contains(card.Operator))
                        {
                            m_Operators[ct_pair.Key].Add(card.Operator);
                        }
                    }
                    // загрузка параметров самой карточки
                    CTIOperator ctio = card.Operator;
                    // Each card is replaced by a full load from ScoreDalc by its ID. That is one
                    // data call per card, all made before any tab is built.
                    Card loadedCard = ScoreDalc.Instance.LoadCard(card.ID);
                    // Keeping the original operator object means m_Operators, m_operatorCards and
                    // the tab Tags all share the same key instance. The tab handler relies on this
                    // when it looks up m_operatorCards[ctio].
                    loadedCard.Operator = ctio; // переписывание ключа
                    // Writing into the list by index is allowed inside the foreach, because only
                    // the dictionary is enumerated and its keys are not changed.
                    m_cardsAndCardTemplates[ct_pair.Key][i] = loadedCard; // переписывание ссылки
                }
            }
        }

        #endregion private void InitOperators()

        #region private void LoadColors(string _Path, List<Infragistics.UltraChart.Resources.Appearance.PaintElement> _PEs)
        /// <summary>
        /// Загрузить цвета
        /// </summary>
        /// <param name="_Path">Путь</param>
        /// <param name="_PEs">Цвета</param>
        private void LoadColors(string _Path, List<Infragistics.UltraChart.Resources.Appearance.PaintElement> _PEs)
        {
            object loaded = null;
            StreamReader sr = null;
            try
            {
                // Colour files live in a ColorScheme folder under PrivateConfigPath. _Path is only
                // the file name, pie.xml or column.xml.
                string path = Path.Combine(Config.Instance.PrivateConfigPath, "ColorScheme");
                sr = new StreamReader(Path.Combine(path, _Path));

                XmlSerializer ser = new XmlSerializer(typeof(List<int>));
                XmlReaderSettings settings = new XmlReaderSettings();
                // DTD processing is prohibited and no resolver is set, so the file is read as a
                // plain serialized List<int> and no external content is fetched.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(sr, settings))
                {
                    loaded = ser.Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                if (sr != null)
                {
                    // The reader is closed in finally, so it is also released when deserialization
                    // throws.
                    sr.Close();
                }
            }

            // Any read or parse failure leaves loaded null, and the constructor's default colours
            // stay.
            if (loaded != null && 
                loaded is List<int>)
            {
                List<int> list = (List<int>) loaded;
                // A count mismatch ignores the whole file. For example, a pie.xml holding 9
                // colours leaves all 39 pie elements as the constructor built them.
                if (list.Count == _PEs.Count)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        // Each int is an ARGB value as SaveColors writes it with ToArgb, so alpha
                        // survives the round trip. Both gradient ends get the same colour,
                        // matching how the column elements are built.
                        _PEs[i].Fill = Color.FromArgb(list[i]);
                        _PEs[i].FillStopColor = Color.FromArgb(list[i]);
                    }
                }
            }
        }
        #endregion private void LoadColors(string _Path, List<Infragistics.UltraChart.Resources.Appearance.PaintElement> _PEs)

        #region private void FormMain_Load(object sender, EventArgs e)

        /// <summary>
        /// Event -  загрузка формы. 
        /// Инициализация дерева с показателями.
        /// Построение панели статистики.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Empty parameter</param>
        private void FormMain_Load(object sender, EventArgs e)
        {
            // The profile store receives the form before any data work. FormClosing hands the form
            // back to it with Save.
            UserProfileConfig.Instance.Load(this);

            // загрузка цветов
            LoadColors("pie.xml", m_PEsPie);
            // Colours are loaded before any chart is built, so the first charts already use the
            // saved colours.
            LoadColors("column.xml", m_PEsColumn);

            // InitOperators must come first. InitTree, InitBlocks and InitOperatorCards all read
            // m_Operators or the reloaded card lists that it fills.
            InitOperators();
            InitTree();

            if (this.cmbCardTemplates.SelectedItem != null && this.cmbCardTemplates.SelectedItem.DataValue is CardTemplate)
            {
                // Here InitBlocks runs before InitOperatorCards. This works only because the first
                // InitBlocks call returns before selecting a tab. cmbCardTemplates_ValueChanged
                // uses the other order.
                InitBlocks((CardTemplate)this.cmbCardTemplates.SelectedItem.DataValue);
                InitOperatorCards((CardTemplate)this.cmbCardTemplates.SelectedItem.DataValue);
            }
        }

        #endregion private void FormMain_Load(object sender, EventArgs e)

        #region public void InitOperatorCards(CardTemplate _cardTemplate)

        /// <summary>
        /// Построение словаря операторов. Каждому оператору соотносится набор его карточек.
        /// </summary>
        /// <param name="_cardTemplate">Шаблон карточки</param>
        public void InitOperatorCards(CardTemplate _cardTemplate)
        {
            // Groups the chosen template's cards by operator, keeping card order. The tab handler
            // reads m_operatorCards[ctio] for the selected operator, so this must run before a tab
            // of the template is selected.
            this.m_operatorCards = new Dictionary<CTIOperator, List<Card>>();
            // Throws KeyNotFoundException if _cardTemplate is not a key of
            // m_cardsAndCardTemplates.
            foreach (Card card in m_cardsAndCardTemplates[_cardTemplate])
            {
                if (!m_operatorCards.ContainsKey(card.Operator))
                {
                    List<Card> cards = new List<Card>();
                    cards.Add(card);
                    m_operatorCards.Add(card.Operator, cards);
                }
                else
                {
                    m_operatorCards[card.Operator].Add(card);
                }
            }
        }

        #endregion public void InitOperatorCards(CardTemplate _cardTemplate)

        #region public void InitBlocks(CardTemplate _cardTemplate)

        /// <summary>
        /// Инициализация закладок, которые отвечают за отображение
        /// графиков для отдельных операторов
        /// </summary>
        /// <param name="_cardTemplate">Шаблон карточки</param>
        public void InitBlocks(CardTemplate _cardTemplate)
        {
            // Clears the chart controls and the tabs together, so no charts of the previous
            // template stay visible under the new tabs.
            this.pnlMain.Controls.Clear();

            this.ultraTabStripControl1.Tabs.Clear();
            Infragistics.Win.UltraWinTabControl.UltraTab firstTab = null;
            // Creates one tab per distinct operator of the template, captioned with
            // OperatorNameEx. The operator is stored in Tag so that SelectedTabChanged can read it
            // back.
            foreach (CTIOperator ctio in this.m_Operators[_cardTemplate])
            {
                Infragistics.Win.UltraWinTabControl.UltraTab newTab = new Infragistics.Win.UltraWinTabControl.UltraTab();
                newTab.Text = ctio.OperatorNameEx;
                newTab.Tag = ctio;
                this.ultraTabStripControl1.Tabs.Add(newTab);
                if (firstTab == null)
                {
                    firstTab = newTab;
                }
            }

            // On the first call only, the method returns before selecting a tab. Every later call
            // selects the first operator's tab; when that changes the selection it raises
            // SelectedTabChanged, which rebuilds the charts.
            if (m_FirstInitialization)
            {
                m_FirstInitialization = false;
                return;
            }

            this.ultraTabStripControl1.SelectedTab = firstTab;
        }

        #endregion public void InitBlocks(CardTemplate _cardTemplate)

        #region private void ultraTree1_AfterCheck(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)

        /// <summary>
        /// Обработка выбора блока. 
        /// Диаграммы ставятся в соответствии со вложенностью элементов в дереве.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Contains informations about the tree node</param>
        private void ultraTree1_AfterCheck(object sender,
            Infragistics.Win.UltraWinTree.NodeEventArgs e)
        {
            // Does nothing until a tab has built m_StatisticsBlock, because there are no chart
            // controls to show or hide before then.
            Infragistics.Win.UltraWinTree.UltraTreeNode nodeChecked = e.TreeNode;
            if (m_StatisticsBlock != null)
            {
                // The key is the template, block or question ID. SetVisible shows or hides the
                // matching chart controls, and then the panel height is recomputed from the lowest
                // visible control.
                m_StatisticsBlock.SetVisible(new Guid(nodeChecked.Key), nodeChecked.CheckedState == CheckState.Checked);

                RecalculatePanelHeight();

                // Applying the height here keeps pnlMain sized to its visible content, so the
                // outer scroll panel's range shrinks or grows with the checks.
                pnlMain.Height = m_PanelHeight;
            }
        }

        #endregion private void ultraTree1_AfterCheck(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)

        #region private void ultraTree1_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)

        private void ultraTree1_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
        {
            // Scrolls to the chart of the first newly selected node. This assumes a tab has
            // already built m_StatisticsBlock.
            if (e.NewSelections.Count > 0)
            {
                m_StatisticsBlock.ScrollToControl(new System.Guid(e.NewSelections[0].Key));
            }
        }

        #endregion private void ultraTree1_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)

        #region private void pnlMain_Scroll(object sender, ScrollEventArgs e)

        private void pnlMain_Scroll(object sender, ScrollEventArgs e)
        {
            // Moves focus from the chart panel back to the tree whenever the panel scrolls.
            this.ultraTree1.Focus();
        }

        #endregion private void pnlMain_Scroll(object sender, ScrollEventArgs e)

        #region private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)

        /// <summary>
        /// Says which colour list the picker edits. None ignores picker changes; Pie and Column
        /// index m_PEsPie and m_PEsColumn with m_ChartPaintElementId.
        /// </summary>
        private enum SelectedChartType
        {
            None,
            Pie,
            Column
        }

        private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            // These keys match the tools that InitializeComponent creates: Save, Print, Charts,
            // plus the colorPicker handled in ToolValueChanged.
            switch (e.Tool.Key)
            {
                case "Save":
                    Control pnl = null;
                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.AddExtension = true;
                    sfd.FileName = "report";
                    sfd.Filter = ResStringLoader.LoadString("FormStatistics_ImageFileExtensions");
                    sfd.DefaultExt = ".png";

                    // The layout code treats the highest index as the top of the page and index 0
                    // as the bottom (see RecalculatePanelHeight). This loop runs down to index 0,
                    // so pnl ends as the visible control with the lowest index. A null
                    // pnl skips the dialog.
                    for (int i = pnlMain.Controls.Count - 1; i >= 0; i--)
                    {
                        if (pnlMain.Controls[i].Visible)
                        {
                            pnl = pnlMain.Controls[i];
                        }
                    }


                    // When no chart control is visible, nothing is saved and no dialog is shown.
                    if (pnl != null && sfd.ShowDialog() == DialogResult.OK)
                    {
                        ImageFormat imageFormat = null;
                        // FilterIndex is 1-based, so the resource filter string must list PNG,
                        // JPEG, BMP, TIFF and CSV in that order. Any other index leaves
                        // imageFormat null and falls through to the CSV branch.
                        switch (sfd.FilterIndex)
                        {
                            case 1:
                                imageFormat = ImageFormat.Png;
                                break;
                            case 2:
                                imageFormat = ImageFormat.Jpeg;
                                break;
                            case 3:
                                imageFormat = ImageFormat.Bmp;
                                break;
                            case 4:
                                imageFormat = ImageFormat.Tiff;
                                break;
                            case 5:
                                // CSV
                                imageFormat = null;
                                break;
                        }

                        if (imageFormat != null)
                        {
                            // This local is separate from the imageWidth field that printing uses.
                            int imageWidth = 0;

                            // imageWidth ends as the width of the last control in
                            // pnlMain.Controls, unless a visible UCBlock of width zero stops the
                            // loop first.
                            foreach (Control ctrl in pnlMain.Controls)
                            {
                                imageWidth = ctrl.Width;
                                if (imageWidth == 0 && ctrl is ScoreStatistics.Controls.UCBlock && ctrl.Visible)
                                {
                                    break;
                                }
                            }



                            Point scrPoint = pnl.Location;

                            // The height runs from the top of the content to the bottom of pnl,
                            // the lowest visible control. For example, pnl at Y 900 with height
                            // 250 and DisplayRectangle.Y 0 gives 1150 pixels.
                            int imageHeight = scrPoint.Y - pnlMain.DisplayRectangle.Y + pnl.Size.Height;

                            // The bitmap is 20 pixels wider than imageWidth because every control
                            // is drawn 10 pixels in from the left. It is assigned to the bmp field
                            // and disposed when the using block ends.
                            using (bmp = new Bitmap(imageWidth + 20, imageHeight))
                            {
                                using (Graphics g = Graphics.FromImage(bmp))
                                {
                                    // Filling with white first makes gaps and margins white
                                    // instead of the new bitmap's transparent pixels.
                                    g.FillRectangle(Brushes.White, new Rectangle(new Point(0, 0), bmp.Size));
                                }
                                foreach (Control c in pnlMain.Controls)
                                {
                                    if (c.Visible)
                                    {
                                        // Table layout panels are drawn child by child, each at
                                        // the panel's location plus its own, with 10 extra pixels
                                        // of height. Other visible controls are drawn whole at
                                        // their location minus the display offset.
                                        if (c is TableLayoutPanel)
                                        {
                                            TableLayoutPanel tlp = (TableLayoutPanel)c;
                                            foreach (Control ch in tlp.Controls)
                                            {
                                                ch.DrawToBitmap(bmp, new Rectangle(c.Location.X + ch.Location.X - pnlMain.DisplayRectangle.X + 10, c.Location.Y + ch.Location.Y - pnlMain.DisplayRectangle.Y, ch.Width, ch.Height + 10));
                                            }
                                        }
                                        else
                                        {
                                            c.DrawToBitmap(bmp, new Rectangle(c.Location.X - pnlMain.DisplayRectangle.X + 10, c.Location.Y - pnlMain.DisplayRectangle.Y, c.Width, c.Height));
                                        }
                                    }
                                }

                                // The file is written in the format picked by FilterIndex,
                                // whatever extension the user typed.
                                bmp.Save(sfd.FileName, imageFormat);
                            }
                        }
                        else
                        {
                            // сохраняем файл в формате CSV
                            SaveToCSV(sfd.FileName);
                        }
                    }
                    break;
                    
                case "Print":
                    // Printing is skipped when pnlMain holds no controls at all.
                    if (pnlMain.Controls.Count > 0)
                    {
                        this.printDialog1.AllowSomePages = true;

                        this.printDialog1.ShowHelp = false;

                        this.printDialog1.Document = printDocument1;

                        DialogResult result = this.printDialog1.ShowDialog();
                        if (result == DialogResult.OK)
                        {
                            // Pages print from the highest control index downward, which puts the
                            // top of the content first. printDocument1_PrintPage counts this index
                            // down and stops at -1.
                            lastPrintedControlIndex = pnlMain.Controls.Count - 1;   // индекс последнего напечатанного элемента

                            Control pnlLast = null;
                            // pnlLast ends as the visible control with the lowest index, the
                            // bottom one. Only totalImageHeight uses it.
                            for (int i = pnlMain.Controls.Count - 1; i >= 0 ; i--)
                            {
                                if (pnlMain.Controls[i].Visible)
                                {
                                    pnlLast = pnlMain.Controls[i];
                                }
                            }
                            
                            // This assigns the imageWidth field, which printDocument1_PrintPage
                            // uses to scale pages to the paper width.
                            imageWidth = 0;

                            // вычисление ширины
                            foreach (Control ctrl in pnlMain.Controls)
                            {
                                // The first visible UCBlock sets the width, but any
                                // TableLayoutPanel found later in the loop overrides it with its
                                // own width.
                                if (imageWidth == 0 && ctrl is ScoreStatistics.Controls.UCBlock && ctrl.Visible)
                                {
                                    imageWidth = ((ScoreStatistics.Controls.UCBlock)ctrl).Width;
                                }
                                if (ctrl is TableLayoutPanel)
                                {
                                    TableLayoutPanel tlp = (TableLayoutPanel)ctrl;
                                    foreach (Control chctrl in tlp.Controls)
                                    {
                                        // Tag false marks a control as not yet printed. PrintPage
                                        // casts Tag to bool and sets it true once drawn, so every
                                        // control and every table child needs a bool Tag before
                                        // printing, and any other Tag value they held is replaced.
                                        chctrl.Tag = false; 
                                    }

                                    imageWidth = tlp.Width;
                                }

                                // для распознания печатных и непечатных контролов
                                ctrl.Tag = false;
                            }

                            // This is the height of the whole content, from its top to the bottom
                            // of the lowest visible control.
                            totalImageHeight = pnlLast.Location.Y - pnlMain.DisplayRectangle.Y + pnlLast.Size.Height;

                            // offset is the content Y shown at the top of the current page, so the
                            // first page starts at 0.
                            offset = 0;

                            // Print raises PrintPage again for each page while the handler sets
                            // HasMorePages.
                            printDocument1.Print();
                        }
                    }
                    break;
                case "Charts":
                    Infragistics.Win.UltraWinToolbars.StateButtonTool chartsTool = (Infragistics.Win.UltraWinToolbars.StateButtonTool)e.Tool;

                    // Unchecking the Charts button closes the docked pane that holds the template
                    // combo box and the tree. Checking it reopens the pane.
                    this.ultraDockManager1.ControlPanes["ChartControlPane"].Closed = !chartsTool.Checked;
                    break;
            }
        }




        private void SaveToCSV(string _FilePath)
        {
            // Builds one CSV from the visible controls, top control first. UCBlock controls become
            // columns of one table whose rows are dates or call IDs. Each UCGlobalParameter inside
            // a table layout panel becomes its own two-column table, appended after the block
            // table.
            CSVTools.CSVConverter csvCnv =  new CSVTools.CSVConverter();

            List<List<string>> listGlobalParameters = new List<List<string>>();

            bool firstRow = true;
            List<string> columnHeader = new List<string>();

            List<CSVTools.CSVConverter> csvConverters = new List<CSVTools.CSVConverter>();
            for (int i = pnlMain.Controls.Count - 1; i >= 0; i--)
            {
                Control pnl = pnlMain.Controls[i];
                if (pnl.Visible)
                {
                    if (pnl is Controls.UCBlock)
                    {
                        Controls.UCBlock block = (Controls.UCBlock)pnl;
                        // The first visible block supplies the row labels: dates in short date
                        // format when IsDate, otherwise call IDs. Later blocks add only a value
                        // column.
                        if (firstRow)
                        {
                            if (block.IsDate)
                            {
                                columnHeader.Add(ResStringLoader.LoadString("Date"));
                            }
                            else
                            {
                                columnHeader.Add(ResStringLoader.LoadString("CallLID"));
                            }

                            foreach (Classes.DateValue dv in block.DateValues)
                            {
                                List<string> row = new List<string> ();
                                if (block.IsDate)
                                {
                                    row.Add(dv.Date.ToString("d"));
                                }
                                else
                                {
                                    row.Add(dv.CallLID);
                                }
                                row.Add(dv.Value.ToString());
                                listGlobalParameters.Add(row);
                            }

                            firstRow = false;
                        }
                        else
                        {
                            // Later blocks are joined by position, not by date: value j goes into
                            // row j. Each later block may hold no more values than the first, and
                            // rows line up only when all blocks list the same dates in the same
                            // order.
                            for (int j = 0; j < block.DateValues.Count; j++)
                            {
                                listGlobalParameters[j].Add(block.DateValues[j].Value.ToString());
                            }
                        }

                        // The column title is the last "::"-separated part of the header. For
                        // example, "Card::Block::Question" gives "Question".
                        string[] ss = block.HeaderText.Split(new string[] { "::" }, StringSplitOptions.RemoveEmptyEntries);
                        columnHeader.Add(ss[ss.Length-1]);
                    }
                    if (pnl is TableLayoutPanel)
                    {
                        TableLayoutPanel tableLayoutPanel = (TableLayoutPanel)pnl;

                        foreach (Control chd in tableLayoutPanel.Controls)
                        {
                            if (chd is Controls.UCGlobalParameter)
                            {
                                CSVTools.CSVConverter csvChild = new CSVTools.CSVConverter();
                                // Each global-parameter table has two columns: the control's
                                // title, holding the keys, and the calls-count column, holding the
                                // integer values.
                                csvChild.AddHeader(((Controls.UCGlobalParameter)chd).Title, ResStringLoader.LoadString("CallsCount"));
                                
                                Dictionary<string, int> dictParams = ((Controls.UCGlobalParameter)chd).ParameterValues;
                                foreach (KeyValuePair<string, int> pair in dictParams)
                                {
                                    csvChild.Add(pair.Key, pair.Value.ToString());
                                }

                                csvConverters.Add(csvChild);
                            }
                        }
                    }
                }
            }

            csvCnv.AddHeader(columnHeader);

            foreach (List<string> list in listGlobalParameters)
            {
                csvCnv.Add(list);
            }

            foreach (CSVTools.CSVConverter child in csvConverters)
            {
                // Child tables are combined after the block table's header and rows, in the order
                // their controls were visited.
                csvCnv += child;
            }

            // The file is written to the path chosen in the save dialog, whatever its extension.
            csvCnv.Save(_FilePath);
        }



        #endregion private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)

        #region private void SetSubnodesCheckedState(Infragistics.Win.UltraWinTree.UltraTreeNode node, CheckState state)

        /// <summary>
        /// Рекурсивная установка выбора для всех дочерних объектов
        /// </summary>
        /// <param name="node">Родительский элемент</param>
        /// <param name="state">Состояние</param>
        private void SetSubnodesCheckedState(Infragistics.Win.UltraWinTree.UltraTreeNode node, CheckState state)
        {
            // Установка родительского элемента
            node.CheckedState = state;

            // Дочерние элементы
            if (node.HasNodes)
            {
                // Depth-first, with the node set before its children, so a template node carries
                // the state down to every block and question below it.
                foreach (Infragistics.Win.UltraWinTree.UltraTreeNode childNode in node.Nodes)
                {
                    SetSubnodesCheckedState(childNode, state);
                }
            }
        }

        #endregion private void SetSubnodesCheckedState(Infragistics.Win.UltraWinTree.UltraTreeNode node, CheckState state)

        #region private void ultraTree1_KeyDown(object sender, KeyEventArgs e)

        /// <summary>
        /// Event -  Нажата клавиша в дерева показателей.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Event parameter</param>
        private void ultraTree1_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the Ctrl key itself sets the flag. Other keys pressed with it are not checked.
            if (e.KeyCode == Keys.ControlKey)
            {
                this.m_CTRLKeyPressed = true;
            }
        }

        #endregion private void ultraTree1_KeyDown(object sender, KeyEventArgs e)

        #region private void ultraTree1_BeforeCheck(object sender, Infragistics.Win.UltraWinTree.BeforeCheckEventArgs e)

        private void ultraTree1_BeforeCheck(object sender, Infragistics.Win.UltraWinTree.BeforeCheckEventArgs e)
        {
            // With the flag set, checking or unchecking a node applies the new state to its whole
            // subtree. The flag is cleared after one use, so a further check cascades only after
            // another Ctrl KeyDown, such as a key repeat.
            if (this.m_CTRLKeyPressed)
            {
                this.m_CTRLKeyPressed = false;
                // e.NewValue is the state the clicked node is about to take. The clicked node
                // itself is also set here, before the tree applies the change.
                SetSubnodesCheckedState(e.TreeNode, e.NewValue);
            }
        }

        #endregion private void ultraTree1_BeforeCheck(object sender, Infragistics.Win.UltraWinTree.BeforeCheckEventArgs e)

        #region private void cmbCardTemplates_ValueChanged(object sender, EventArgs e)

        private void cmbCardTemplates_ValueChanged(object sender, EventArgs e)
        {
            // The DataValue check ignores text typed into the editable combo box.
            // InitOperatorCards runs before InitBlocks because InitBlocks may select a tab, and
            // the tab handler reads m_operatorCards for that tab's operator.
            if (this.cmbCardTemplates.SelectedItem != null && this.cmbCardTemplates.SelectedItem.DataValue is CardTemplate)
            {
                BuildTree((CardTemplate)this.cmbCardTemplates.SelectedItem.DataValue);
                InitOperatorCards((CardTemplate)this.cmbCardTemplates.SelectedItem.DataValue);
                InitBlocks((CardTemplate)this.cmbCardTemplates.SelectedItem.DataValue);
            }
        }

        #endregion private void cmbCardTemplates_ValueChanged(object sender, EventArgs e)

        #region private Dictionary<Guid, Dictionary<Guid, double>> GetParametersAvg(CardTemplate _CardTemplate, CTIOperator _CTIOperator, TimeInterval _TimeInterval)

        /// <summary>
        /// Кеш средних
        /// </summary>
        private Dictionary<Guid, Dictionary<Guid, AvgCacheContainer>> m_AvgCache = new Dictionary<Guid, Dictionary<Guid, AvgCacheContainer>>();

        /// <summary>
        /// Получить усредненные параметры
        /// </summary>
        /// <param name="_CardTemplate">Шаблон карточки</param>
        /// <param name="_CTIOperator">Оператор</param>
        /// <param name="_TimeInterval">Интервал отбора</param>
        /// <param name="_MaxScores">Максимумы баллов</param>
        /// <param name="_StatisticsPerson">Объект статистики в выборке</param>
        private Dictionary<Guid, double> GetParametersAvg(CardTemplate _CardTemplate, CTIOperator _CTIOperator, TimeInterval _TimeInterval, out Dictionary<Guid, double> _MaxScores, out StatisticsPerson _StatisticsPerson)
        {
            // dateParameters is keyed by a day ID, then a card ID, then a question ID mapped to
            // its score. The loops below add block and template scores into the same card
            // dictionaries before averaging.
            Dictionary<Guid, Dictionary<Guid, Dictionary<Guid, double>>> dateParameters = null;   
            
            List<Guid> groupIds = null;

            // по умолчанию
            _StatisticsPerson = null;
            _MaxScores = null;

            // Results are cached per template ID and operator ID for the life of the form. The
            // time interval is not part of the key, because the constructor fixes it. A cache hit
            // returns the stored average, maxima and person without any data call.
            if (m_AvgCache.ContainsKey(_CardTemplate.ID))
            {
                if (m_AvgCache[_CardTemplate.ID].ContainsKey(_CTIOperator.ID))
                {
                    _StatisticsPerson = m_AvgCache[_CardTemplate.ID][_CTIOperator.ID].Person;
                    _MaxScores = m_AvgCache[_CardTemplate.ID][_CTIOperator.ID].Max;
                    return m_AvgCache[_CardTemplate.ID][_CTIOperator.ID].Average;
                }
                else
                {
                    // The container is added before the computation. An early return below leaves
                    // it without the results assigned later, and the next call for this pair
                    // returns whatever it holds.
                    m_AvgCache[_CardTemplate.ID].Add(_CTIOperator.ID, new AvgCacheContainer());
                }
            }
            else
            {
                Dictionary<Guid,AvgCacheContainer> child = new Dictionary<Guid,AvgCacheContainer>();
                child.Add(_CTIOperator.ID, new AvgCacheContainer());
                m_AvgCache.Add(_CardTemplate.ID, child);
            }

            // The operator's entry in m_OperatorIdType picks the comparison population. A missing
            // entry throws KeyNotFoundException.
            switch (this.m_OperatorIdType[_CTIOperator.ID].PersonType)
            {
                case EnumStatisticsPersonType.Operator:
                    // 1. Определяем какие группы выбраны для идентификации
                    switch (this.m_OperatorAverageType)
                    {
                        case Classes.AverageType.None:
                            // Ничего не делаем
                            return null;
                        // Only the first of the operator's groups that is also in
                        // m_OperatorGroupsIds is used, and it names the StatisticsPerson. When no
                        // group matches, the method returns null averages.
                        case Classes.AverageType.Groups:
                            Guid[] groups = Dalc.CTIDALC.Instance.GetOperatorGroups(_CTIOperator.ID);
                            groupIds = new List<Guid>(1);
                            if (groups != null)
                            {
                                foreach (Guid group in groups)
                                {
                                    if (this.m_OperatorGroupsIds.ContainsKey(group))
                                    {
                                        groupIds.Add(group);

                                        _StatisticsPerson = new StatisticsPerson(EnumStatisticsPersonType.Group, group);
                                        _StatisticsPerson.PersonName = m_OperatorGroupsIds[group].Name;

                                        break;
                                    }
                                }
                            }
                            if (groupIds.Count == 0)
                            {
                                return null;
                            }
                            dateParameters =
                                   Dalc.Score.ScoreDalc.Instance.GetParametersByCardTemplate(_CardTemplate, _TimeInterval.From, _TimeInterval.To, Guid.Empty, groupIds);

                            break;
                        case Classes.AverageType.Departament:
                            // The operator's own department is the population. An operator with no
                            // department gets null averages.
                            Dalc.AR.Departament departament = Dalc.AR.ArDalc.Instance.GetDepartamentByOperator(_CTIOperator.ID);
                            if (departament == null)
                            {
                                return null;
                            }
                            Guid id = departament.ID;
                             _StatisticsPerson = new StatisticsPerson(EnumStatisticsPersonType.Departament, id);
                            _StatisticsPerson.PersonName = departament.Name;
                               dateParameters =
                                   Dalc.Score.ScoreDalc.Instance.GetParametersByCardTemplate(_CardTemplate, _TimeInterval.From, _TimeInterval.To, id, null);
                            break;
                    }
                    break;
                case EnumStatisticsPersonType.Group:
                    // A group person compares against the single group held in its PersonId.
                    groupIds = new List<Guid>(1);
                    groupIds.Add(this.m_OperatorIdType[_CTIOperator.ID].PersonId);
                    _StatisticsPerson = this.m_OperatorIdType[_CTIOperator.ID];
                    dateParameters =
                                   Dalc.Score.ScoreDalc.Instance.GetParametersByCardTemplate(_CardTemplate, _TimeInterval.From, _TimeInterval.To, Guid.Empty, groupIds);
                    break;
                case EnumStatisticsPersonType.Departament:
                    // A department person passes its PersonId as the department and no group list.
                    _StatisticsPerson = this.m_OperatorIdType[_CTIOperator.ID];
                    dateParameters =
                              Dalc.Score.ScoreDalc.Instance.GetParametersByCardTemplate(_CardTemplate, _TimeInterval.From, _TimeInterval.To, this.m_OperatorIdType[_CTIOperator.ID].PersonId, null);
                    break;
                case EnumStatisticsPersonType.WholeStation:
                    // The whole-station population passes neither a department nor groups.
                    _StatisticsPerson = this.m_OperatorIdType[_CTIOperator.ID];
                    dateParameters =
                              Dalc.Score.ScoreDalc.Instance.GetParametersByCardTemplate(_CardTemplate, _TimeInterval.From, _TimeInterval.To, Guid.Empty, null);
                    break;
            }

            // The person is stored before the averaging loops, so it is cached even if a later
            // step throws.
            m_AvgCache[_CardTemplate.ID][_CTIOperator.ID].Person = _StatisticsPerson;

            // dictMax keeps the highest value seen per question, block and template over all days
            // and cards. For example, three cards scoring a question 2, 5 and 4 give 5.
            var dictMax = new Dictionary<Guid, double>();
            foreach (Guid day in dateParameters.Keys)
            {
                foreach (Guid cardId in dateParameters[day].Keys)
                {
                    var cardValues = dateParameters[day][cardId];
                    var weightedSum = 0.0d;
                    var weightSum = 0;
                    foreach (var block in _CardTemplate.Blocks)
                    {
                        var blockWeightedSum = 0.0;
                        var blockWeight = 0;

                        foreach (var parameter in block.Parameters)
                        {
                            // cardValues[parameter.ID] throws KeyNotFoundException when an entry has no
                            // value for a question of the template, so every entry must carry
                            // every question ID.
                            var parValue = cardValues[parameter.ID] * parameter.Weight;
                            blockWeightedSum = blockWeightedSum + parValue;
                            blockWeight = blockWeight + parameter.Weight;

                            if (!dictMax.ContainsKey(parameter.ID))
                            {
                                dictMax.Add(parameter.ID, cardValues[parameter.ID]);
                            }
                            else
                            {
                                if (dictMax[parameter.ID] < cardValues[parameter.ID])
                                {
                                    dictMax[parameter.ID] = cardValues[parameter.ID];
                                }
                            }


                        }

                        // The block score is the weight-averaged question value. Questions scoring
                        // 4 and 2 with weights 1 and 3 give (4·1 + 2·3)/4 = 2.5. The division is
                        // in double, so a block whose weights sum to 0 gives NaN or infinity
                        // rather than an exception.
                        var average = blockWeightedSum / blockWeight;
                        // The block score is stored in the card's own value dictionary under the
                        // block ID, so the day and period averages below cover blocks as well as
                        // questions.
                        cardValues.Add(block.ID, average);
                        if (!dictMax.ContainsKey(block.ID))
                        {
                            dictMax.Add(block.ID, average);
                        }
                        else
                        {
                            if (dictMax[block.ID] < average)
                            {
                                dictMax[block.ID] = average;
                            }
                        }
                        weightedSum = weightedSum + average * block.Weight;
                        weightSum = weightSum + block.Weight;
                    }
                    // The template score weights block scores by block weight. Blocks at 2.5
                    // (weight 2) and 4 (weight 1) give (5 + 4)/3 = 3, stored under the template
                    // ID.
                    var templateScore = weightedSum / weightSum;
                    cardValues.Add(_CardTemplate.ID, templateScore);
                    if (!dictMax.ContainsKey(_CardTemplate.ID))
                    {
                        dictMax.Add(_CardTemplate.ID, templateScore);
                    }
                    else
                    {
                        if (dictMax[_CardTemplate.ID] < templateScore)
                        {
                            dictMax[_CardTemplate.ID] = templateScore;
                        }
                    }
                }
            }
            // The maxima are the highest single-card values over the whole interval, not the
            // highest day averages.
            m_AvgCache[_CardTemplate.ID][_CTIOperator.ID].Max = dictMax;
            _MaxScores = dictMax;
            // 2. Получаем средние по день
            var _AverageModel = new Dictionary<Guid, Dictionary<Guid, double>>();
            foreach (Guid day in dateParameters.Keys)
            {
                _AverageModel.Add(day, new Dictionary<Guid, double>());
                // Each card's value is divided by the day's card count as it is added. A value
                // missing from some cards still has those cards in the divisor. Two cards scoring
                // 3 and 5 give 1.5 + 2.5 = 4.
                var count = dateParameters[day].Keys.Count;
                foreach (Guid cardId in dateParameters[day].Keys)
                {
                    var parameters = dateParameters[day][cardId];

                    foreach (Guid valueId in parameters.Keys)
                    {
                        if (_AverageModel[day].ContainsKey(valueId))
                        {
                            _AverageModel[day][valueId] = _AverageModel[day][valueId] + (parameters[valueId]/count);
                        }
                        else
                        {
                            _AverageModel[day].Add(valueId, parameters[valueId]/count);
                        }
                    }
                }
            }
            // 3. Получаем средние по выбранным дням
            var _ParameterAverageModel = new Dictionary<Guid, double>();

            // Every day counts equally, whatever its number of cards. Day A with one card at 4 and
            // day B with three cards averaging 2 give (4 + 2)/2 = 3, not the per-card 2.5.
            var countAv = _AverageModel.Keys.Count;
            foreach (Guid day in _AverageModel.Keys)
            {
                var parameters = _AverageModel[day];

                foreach (Guid valueId in parameters.Keys)
                {
                    if (_ParameterAverageModel.ContainsKey(valueId))
                    {
                        _ParameterAverageModel[valueId] = _ParameterAverageModel[valueId] + (parameters[valueId]/countAv);
                    }
                    else
                    {
                        _ParameterAverageModel.Add(valueId, parameters[valueId]/countAv);
                    }
                }
            }
            // The period averages are keyed by question, block and template ID, the same IDs that
            // BuildTree uses for node keys.
            m_AvgCache[_CardTemplate.ID][_CTIOperator.ID].Average = _ParameterAverageModel;
            return _ParameterAverageModel;
        }
        #endregion private Dictionary<Guid, Dictionary<Guid, double>> GetParametersAvg(CardTemplate _CardTemplate, CTIOperator _CTIOperator, TimeInterval _TimeInterval)

        private void ultraTabStripControl1_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            // The operator comes from the Tag that InitBlocks set on the tab.
            CTIOperator ctio = (CTIOperator)e.Tab.Tag;
            if (this.cmbCardTemplates.SelectedItem != null)
            {
                CardTemplate ct = (CardTemplate)this.cmbCardTemplates.SelectedItem.DataValue;

                // Параметры для оценки
                Dictionary<Guid, double> maxScores = null; // максимальные баллы
                StatisticsPerson sp = null; // статистическая информация об объекте
                // Averages and maxima may come back null (averaging off, or no matching group or
                // department). They are passed on unchanged.
                Dictionary<Guid, double> parameterAverage = GetParametersAvg(ct,
                    ctio,
                    this.m_TimeInterval, 
                    out maxScores,
                    out sp);

                // Конструкция так нужна
                bool showAv = true;
                // Averages are shown only when the comparison population is a group, a department
                // or the whole station, not the operator alone.
                if (this.m_OperatorIdType[ctio.ID].PersonType == EnumStatisticsPersonType.Operator)
                {
                    showAv = false;
                }
                
                // A new StatisticsBlocks replaces the previous one on every tab change. The colour
                // lists are passed by reference, so later picker changes reach its charts through
                // RefreshPieCharts and RefreshColumnCharts.
                this.m_StatisticsBlock = new ScoreStatistics.Classes.StatisticsBlocks(
                    ct,
                    this.m_operatorCards[ctio],
                    ctio,
                    this.m_CheckedBlock,
                    this.m_TimeInterval,
                    parameterAverage,
                    maxScores,
                    this.m_BuildByDays,
                    this.m_PEsColumn,
                    this.m_PEsPie,
                    sp,
                    showAv);

                // The tree's checked nodes decide which chart controls start visible. The IDs are
                // taken from the node keys.
                List<Guid> checkedGuids = new List<Guid>();

                foreach (Infragistics.Win.UltraWinTree.UltraTreeNode rootNode in this.ultraTree1.Nodes)
                {
                    GetCheckedNodes(rootNode, checkedGuids);
                }
                
                m_StatisticsBlock.ColumnChartDataClicked += new StatisticsBlocks.ChartDataClickedDelegate(m_StatisticsBlock_ColumnChartDataClicked);
                m_StatisticsBlock.PieChartDataClicked += new StatisticsBlocks.ChartDataClickedDelegate(m_StatisticsBlock_PieChartDataClicked);
                // Resetting before Build stops the picker from editing an element index that
                // belonged to the charts being replaced.
                ResetColorPicker();
                int realSize = m_StatisticsBlock.Build(this.pnlMain, checkedGuids);
                // Build returns the width its controls need. Adding pnlMain's horizontal padding
                // gives a minimum width, so narrowing the form cannot squeeze the charts.
                int minimumWidth = realSize + pnlMain.Padding.Left + pnlMain.Padding.Right;
                // The height is recomputed after Build, because the lowest visible control only
                // exists once the new charts are laid out.
                RecalculatePanelHeight();
                this.pnlMain.Height = m_PanelHeight;
                this.pnlMain.MinimumSize = new Size(minimumWidth , 0);
                // Moves focus to the scroll panel, as the chart-click handlers and pnlMain_Click
                // also do.
                this.pnlToScroll.Select();
            }
        }

        #region private void ResetColorPicker()

        private void ResetColorPicker()
        {
            // Index 0 with chart type None means the next picker change is ignored until a chart
            // element is clicked.
            m_ChartPaintElementId = 0;
            ChartType = SelectedChartType.None;
            Infragistics.Win.UltraWinToolbars.PopupColorPickerTool popupTool =
               (Infragistics.Win.UltraWinToolbars.PopupColorPickerTool)this.ultraToolbarsManager1.Tools["colorPicker"];
            // Color.Empty clears the picker, so it shows no colour from the previous charts.
            popupTool.SelectedColor = Color.Empty;
        }

        #endregion private void ResetColorPicker()

        private void m_StatisticsBlock_PieChartDataClicked(PaintElementClickedEventArgs e)
        {
            // Remembers the clicked slice index and chart type. The picker then shows that
            // element's current fill, and the next picker change recolours it through
            // ultraToolbarsManager1_ToolValueChanged.
            m_ChartPaintElementId = e.PaintElementNumber;
            ChartType = SelectedChartType.Pie;
            Infragistics.Win.UltraWinToolbars.PopupColorPickerTool popupTool =
                (Infragistics.Win.UltraWinToolbars.PopupColorPickerTool)this.ultraToolbarsManager1.Tools["colorPicker"];
            popupTool.SelectedColor = m_PEsPie[e.PaintElementNumber].Fill;
            this.pnlToScroll.Select();
        }

        void m_StatisticsBlock_ColumnChartDataClicked(PaintElementClickedEventArgs e)
        {
            // Same as for pie slices, but the index refers to m_PEsColumn, which holds two
            // elements.
            this.m_ChartPaintElementId = e.PaintElementNumber;
            this.ChartType = SelectedChartType.Column;
            Infragistics.Win.UltraWinToolbars.PopupColorPickerTool popupTool =
                (Infragistics.Win.UltraWinToolbars.PopupColorPickerTool)this.ultraToolbarsManager1.Tools["colorPicker"];
            popupTool.SelectedColor = m_PEsColumn[e.PaintElementNumber].Fill;
            this.pnlToScroll.Select();
        }

        /// <summary>
        /// Chooses whether StatisticsBlocks builds charts by day. It is fixed by the constructor.
        /// </summary>
        private bool m_BuildByDays;

        /// <summary>
        /// The content height found by RecalculatePanelHeight. It is applied to pnlMain after a
        /// rebuild, a check change or a resize.
        /// </summary>
        private int m_PanelHeight;

        private void GetCheckedNodes(Infragistics.Win.UltraWinTree.UltraTreeNode node, List<Guid> checkedGuids)
        {
            // Adds the key of every checked node to checkedGuids, parent before children, and
            // walks the whole subtree whether or not the parent is checked.
            if (node.CheckedState == CheckState.Checked)
            {
                checkedGuids.Add(new Guid(node.Key));
            }
            if (node.HasNodes)
            {
                foreach (Infragistics.Win.UltraWinTree.UltraTreeNode childNode in node.Nodes)
                {
                    GetCheckedNodes(childNode, checkedGuids);
                }
            }
        }

        /// <summary>
        /// The bitmap shared by the Save branch and printDocument1_PrintPage. Each of them assigns
        /// it in a using block, so it is disposed after use.
        /// </summary>
        System.Drawing.Bitmap bmp;

        /// <summary>
        /// Set by the Print branch to the full content height. Page breaking in PrintPage uses
        /// offset and page height instead.
        /// </summary>
        int totalImageHeight;
        /// <summary>
        /// The content Y that appears at the top of the current printed page. Print sets it to 0,
        /// and PrintPage moves it to the first control of each new page.
        /// </summary>
        int offset;
        /// <summary>
        /// The content width set by the Print branch. PrintPage uses it to derive the scale factor
        /// and the page bitmap width.
        /// </summary>
        int imageWidth;

        /// <summary>
        /// The next control index to print, counted down from the top control. -1 means printing is
        /// finished.
        /// </summary>
        private int lastPrintedControlIndex;

        #region private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)

        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Prints one page. Controls are drawn unscaled into a page-sized bitmap, starting at
            // lastPrintedControlIndex, until the next control would cross the page bottom. The
            // bitmap is then drawn scaled to fit the margin width.
            int printableHeight = e.MarginBounds.Height;

            float imageScaleFactor = 1.0f;

            // Content wider than the margins is shrunk to fit, while narrower content keeps scale
            // 1. For a margin width of 650 and imageWidth 1300 the factor is 0.5.
            if (e.MarginBounds.Width <= imageWidth)
            {
                imageScaleFactor = (float)e.MarginBounds.Width / (float)imageWidth;
            }



            // The bitmap holds one page of content at unscaled size. With margins 650 × 900 and a
            // factor of 0.5 it is 1320 × 1800, and it is drawn back at half size.
            using (bmp = new Bitmap(imageWidth + 20, (int)((printableHeight) / imageScaleFactor)))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.FillRectangle(Brushes.White, new Rectangle(new Point(0, 0), bmp.Size));
                }

                bool pageFilled = false;

                while (lastPrintedControlIndex >= 0)
                {
                    Control c = pnlMain.Controls[lastPrintedControlIndex];

                    // (bool)c.Tag relies on the false value set by the Print branch. A visible
                    // control that is already marked true is skipped.
                    if (c.Visible && ! ((bool)c.Tag) )
                    {
                        if (c is TableLayoutPanel)
                        {
                            TableLayoutPanel tlp = (TableLayoutPanel)c;
                            foreach (Control ch in tlp.Controls)
                            {
                                if (! ((bool)ch.Tag))
                                {
                                    // A table child moves to the next page when its bottom,
                                    // measured from this page's offset, passes the page height. A
                                    // child taller than a whole page is drawn anyway and cut off,
                                    // because it could fit on no page.
                                    if (ch.Top + c.Top - offset - pnlMain.DisplayRectangle.Y + ch.Height > printableHeight / imageScaleFactor && ch.Height < printableHeight / imageScaleFactor)
                                    {
                                        // The new offset puts that child at the top of the next
                                        // page. Breaking out without counting down the index makes
                                        // the next page resume in the same table, skipping the
                                        // children already marked true.
                                        offset = c.Location.Y + ch.Location.Y - pnlMain.DisplayRectangle.Y;

                                        pageFilled = true;

                                        break;
                                    }
                                    ch.DrawToBitmap(bmp, new Rectangle(c.Location.X + ch.Location.X - pnlMain.DisplayRectangle.X + 10, c.Location.Y + ch.Location.Y - pnlMain.DisplayRectangle.Y - offset, ch.Width, ch.Height + 10));

                                    ch.Tag = true;
                                }
                            }
                        }
                        else
                        {
                            // The same page-break rule applies to plain controls: the control
                            // starts the next page unless it alone is taller than a page.
                            if (c.Location.Y - pnlMain.DisplayRectangle.Y - offset + c.Height > printableHeight / imageScaleFactor && c.Height < printableHeight / imageScaleFactor)
                            {
                                offset = c.Location.Y - pnlMain.DisplayRectangle.Y;

                                pageFilled = true;

                                break;
                            }
                            c.DrawToBitmap(bmp, new Rectangle(c.Location.X - pnlMain.DisplayRectangle.X + 10, c.Location.Y - pnlMain.DisplayRectangle.Y - offset, c.Width, c.Height));

                            c.Tag = true;
                        }

                        if (pageFilled)
                        {
                            break;
                        }
                    }
                    // The index drops only after a control or a whole table is finished, so a page
                    // break leaves it pointing at the control that did not fit.
                    lastPrintedControlIndex--;
                }

                // The page is drawn with a scale transform, so the unscaled bitmap shrinks by the
                // same factor used to size it.
                e.Graphics.ScaleTransform(imageScaleFactor, imageScaleFactor);
                e.Graphics.DrawImage(bmp, e.MarginBounds.Left, e.MarginBounds.Top);
                // More pages follow until every control down to index 0 has been handled.
                e.HasMorePages = !(lastPrintedControlIndex == -1);
            }
        }

        #endregion private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)

        # region private void printDocument

        /// <summary>
        /// Returns a new bitmap scaled by percent in both directions with bicubic interpolation.
        /// For example, 800 × 600 at 0.5 gives 400 × 300. The caller owns and disposes the result.
        /// </summary>
        private static Bitmap resizeImage(Bitmap imgToResize, float percent)
        {
            int sourceWidth = imgToResize.Width;
            int sourceHeight = imgToResize.Height;

            int destWidth = (int)(sourceWidth * percent);
            int destHeight = (int)(sourceHeight * percent);

            Bitmap b = new Bitmap(destWidth, destHeight);

            Graphics g = Graphics.FromImage(b);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            g.DrawImage(imgToResize, 0, 0, destWidth, destHeight);
            g.Dispose();

            return b;
        }
        # endregion

        private void ultraTree1_KeyUp(object sender, KeyEventArgs e)
        {
            // Releasing any key clears the Ctrl flag, so a cascade needs Ctrl to be down at the
            // moment of the check.
            this.m_CTRLKeyPressed = false;
        }


        #region private void SaveColors(string _Path, List<Infragistics.UltraChart.Resources.Appearance.PaintElement> _PEs)

        /// <summary>
        /// Сохранить цвета
        /// </summary>
        /// <param name="_Path">Путь</param>
        /// <param name="_PEs">Цвета</param>
        private void SaveColors(string _Path, List<Infragistics.UltraChart.Resources.Appearance.PaintElement> _PEs)
        {
            // Only Fill is saved, one ARGB int per element in list order. LoadColors applies the
            // file only when the count matches and restores each value to both gradient ends.
            List<int> listColors = new List<int>();
            foreach (Infragistics.UltraChart.Resources.Appearance.PaintElement pe in _PEs)
            {
                listColors.Add(pe.Fill.ToArgb());
            }


            StreamWriter writer = null;
            try
            {
                string path = Path.Combine(Config.Instance.PrivateConfigPath, "ColorScheme");
                // Passing false overwrites the file. The ColorScheme folder is not created here,
                // so it has to exist already.
                writer = new StreamWriter(Path.Combine(path, _Path), false);
                XmlSerializer ser = new XmlSerializer(typeof(List<int>));
                ser.Serialize(writer, listColors);


            }
            catch (Exception ex)
            {
                
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                }
            }
        }
        #endregion private void SaveColors(string _Path, List<Infragistics.UltraChart.Resources.Appearance.PaintElement> _PEs)

        #region private void FormStatistics_FormClosing(object sender, FormClosingEventArgs e)
        private void FormStatistics_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Profile settings and both colour files are written on every close. A failed colour
            // write leaves the previous file as it was.
            UserProfileConfig.Instance.Save(this);

            if (m_PEsPie != null)
            {
                SaveColors("pie.xml", m_PEsPie);
            }

            if (m_PEsColumn != null)
            {
                SaveColors("column.xml", m_PEsColumn);
            }
        }
        #endregion private void FormStatistics_FormClosing(object sender, FormClosingEventArgs e)

        #region private void RecalculatePanelHeight()
        private void RecalculatePanelHeight()
        {
            // The first visible control from index 0 upward is the lowest one. For that control at
            // Y 900, height 250 and DisplayRectangle.Y 0, the height becomes 1150. With nothing
            // visible, m_PanelHeight keeps its old value.
            for (int i = 0; i < pnlMain.Controls.Count; i++)
            {
                Control pnlLast = pnlMain.Controls[i];
                if (pnlLast.Visible)
                {
                    m_PanelHeight = pnlLast.Location.Y - pnlMain.DisplayRectangle.Y + pnlLast.Height;
                    break;
                }
            }
        }
        #endregion private void RecalculatePanelHeight()

        #region pnlToScroll_Resize
        private void pnlToScroll_Resize(object sender, EventArgs e)
        {
            // When pnlMain is at least as tall as the visible area, a vertical scroll bar appears.
            // Narrowing pnlMain by its width keeps a horizontal scroll bar from appearing too.
            if (pnlMain.ClientRectangle.Height >= pnlToScroll.ClientRectangle.Height)
            {
                pnlMain.Width = pnlToScroll.Width - SystemInformation.VerticalScrollBarWidth;
            }
            else
            {
                pnlMain.Width = pnlToScroll.Width;
            }
            // The height is reapplied after the width changes, so a resize does not leave pnlMain
            // at a layout-driven height.
            pnlMain.Height = m_PanelHeight;
        }
        #endregion 

        private void ultraToolbarsManager1_ToolValueChanged(object sender, Infragistics.Win.UltraWinToolbars.ToolEventArgs e)
        {
            // Only the colour picker tool matters here. A change recolours the element remembered
            // from the last chart click and refreshes the charts of that kind.
            if (e.Tool is Infragistics.Win.UltraWinToolbars.PopupColorPickerTool)
            {
                Infragistics.Win.UltraWinToolbars.PopupColorPickerTool popupTool =
                    (Infragistics.Win.UltraWinToolbars.PopupColorPickerTool)e.Tool;

                switch (ChartType)
                {
                    case SelectedChartType.Pie:
                        // The index comes from the last pie click. It stays valid for the
                        // 39-element list as long as the chart reports slice numbers below 39.
                        m_PEsPie[m_ChartPaintElementId].Fill = popupTool.SelectedColor;
                        m_StatisticsBlock.RefreshPieCharts();
                        break;
                    case SelectedChartType.Column:
                        m_PEsColumn[m_ChartPaintElementId].Fill = popupTool.SelectedColor;
                        // Column elements set both gradient ends, matching MakeColumnPEFromColor
                        // and LoadColors.
                        m_PEsColumn[m_ChartPaintElementId].FillStopColor = popupTool.SelectedColor;
                        m_StatisticsBlock.RefreshColumnCharts();
                        break;
                    default:
                        break;
                }

            }
        }

        /// <summary>
        /// Set by the chart-click handlers and cleared by ResetColorPicker. None makes picker
        /// changes do nothing.
        /// </summary>
        private SelectedChartType ChartType = SelectedChartType.None;

        /// <summary>
        /// The element index inside m_PEsPie or m_PEsColumn that the next picker change recolours.
        /// </summary>
        private int m_ChartPaintElementId = 0;

        /// <summary>
        /// Maps each operator ID to the population its averages are compared with. GetParametersAvg
        /// and the tab handler index it directly.
        /// </summary>
        private Dictionary<Guid, StatisticsPerson> m_OperatorIdType;

        /// <summary>
        /// Chooses the comparison population (none, group or department) for entries whose person
        /// type is Operator.
        /// </summary>
        private AverageType m_OperatorAverageType;

        /// <summary>
        /// The groups allowed for group averaging, keyed by group ID. It also supplies the group
        /// name shown for the average.
        /// </summary>
        private Dictionary<Guid, ArGui.CTIGroupWrapper> m_OperatorGroupsIds;

        /// <summary>
        /// A click on the empty chart panel moves focus to the scroll panel.
        /// </summary>
        private void pnlMain_Click(object sender, EventArgs e)
        {
            pnlToScroll.Select();
        }

        /// <summary>
        /// Makes the first InitBlocks call skip selecting a tab. It is cleared after that one call.
        /// </summary>
        private bool m_FirstInitialization = true;

        #region Windows Form Designer generated code

        /// <summary>
        /// Holds the toolbar and dock managers created with this container, so Dispose releases
        /// them with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Infragistics.Win.UltraWinStatusBar.UltraStatusBar ultraStatusBar1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
        private System.Windows.Forms.Panel FormStatistics_Fill_Panel;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FormStatistics_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FormStatistics_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FormStatistics_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FormStatistics_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.UltraWinDock.AutoHideControl _FormStatisticsAutoHideControl;
        private Infragistics.Win.UltraWinDock.UltraDockManager ultraDockManager1;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _FormStatisticsUnpinnedTabAreaTop;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _FormStatisticsUnpinnedTabAreaBottom;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _FormStatisticsUnpinnedTabAreaLeft;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _FormStatisticsUnpinnedTabAreaRight;
        private Infragistics.Win.UltraWinTree.UltraTree ultraTree1;
        private NetUtils.SafeUltraComboEditor cmbCardTemplates;
        private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea1;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private Infragistics.Win.UltraWinTabControl.UltraTabStripControl ultraTabStripControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private System.Windows.Forms.Panel panel2;
        private NetUtils.ThemedPanel themedPanel1;
        private System.Windows.Forms.Panel pnlToScroll;
        private System.Windows.Forms.Panel pnlMain;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called from Dispose() and not from a
            // finalizer, then lets the base form release its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStatistics));
            Infragistics.Win.UltraWinTree.UltraTreeColumnSet ultraTreeColumnSet1 = new Infragistics.Win.UltraWinTree.UltraTreeColumnSet();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar2");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Charts", "");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar3 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("tbColors");
            Infragistics.Win.UltraWinToolbars.PopupColorPickerTool popupColorPickerTool1 = new Infragistics.Win.UltraWinToolbars.PopupColorPickerTool("colorPicker");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Charts", "");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupColorPickerTool popupColorPickerTool2 = new Infragistics.Win.UltraWinToolbars.PopupColorPickerTool("colorPicker");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane1 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedLeft, new System.Guid("24cb1742-9d72-45a2-ad12-12510afe196e"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("cf3379f3-5094-4a04-8dd3-23df24702f18"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("24cb1742-9d72-45a2-ad12-12510afe196e"), -1);
            this.panel1 = new System.Windows.Forms.Panel();
            this.ultraTree1 = new Infragistics.Win.UltraWinTree.UltraTree();
            this.cmbCardTemplates = new NetUtils.SafeUltraComboEditor();
            this.ultraStatusBar1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.FormStatistics_Fill_Panel = new System.Windows.Forms.Panel();
            this.ultraTabStripControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabStripControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.themedPanel1 = new NetUtils.ThemedPanel();
            this.pnlToScroll = new System.Windows.Forms.Panel();
            this.pnlMain = new System.Windows.Forms.Panel();
            this._FormStatistics_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._FormStatistics_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._FormStatistics_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._FormStatistics_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraDockManager1 = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._FormStatisticsUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._FormStatisticsUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._FormStatisticsUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._FormStatisticsUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._FormStatisticsAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTree1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCardTemplates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.FormStatistics_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabStripControl1)).BeginInit();
            this.ultraTabStripControl1.SuspendLayout();
            this.ultraTabSharedControlsPage1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.themedPanel1.SuspendLayout();
            this.pnlToScroll.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDockManager1)).BeginInit();
            this.windowDockingArea1.SuspendLayout();
            this.dockableWindow1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ultraTree1);
            this.panel1.Controls.Add(this.cmbCardTemplates);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // ultraTree1
            // 
            resources.ApplyResources(this.ultraTree1, "ultraTree1");
            this.ultraTree1.ColumnSettings.RootColumnSet = ultraTreeColumnSet1;
            this.ultraTree1.Name = "ultraTree1";
            this.ultraTree1.PathSeparator = "::";
            this.ultraTree1.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.ultraTree1_AfterSelect);
            this.ultraTree1.BeforeCheck += new Infragistics.Win.UltraWinTree.BeforeCheckEventHandler(this.ultraTree1_BeforeCheck);
            this.ultraTree1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ultraTree1_KeyDown);
            this.ultraTree1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ultraTree1_KeyUp);
            this.ultraTree1.AfterCheck += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.ultraTree1_AfterCheck);
            // 
            // cmbCardTemplates
            // 
            resources.ApplyResources(this.cmbCardTemplates, "cmbCardTemplates");
            this.cmbCardTemplates.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cmbCardTemplates.Name = "cmbCardTemplates";
            this.cmbCardTemplates.ValueChanged += new System.EventHandler(this.cmbCardTemplates_ValueChanged);
            // 
            // ultraStatusBar1
            // 
            resources.ApplyResources(this.ultraStatusBar1, "ultraStatusBar1");
            this.ultraStatusBar1.Name = "ultraStatusBar1";
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DesignerFlags = 1;
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            resources.ApplyResources(ultraToolbar1, "ultraToolbar1");
            ultraToolbar1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2});
            ultraToolbar2.DockedColumn = 1;
            ultraToolbar2.DockedRow = 0;
            resources.ApplyResources(ultraToolbar2, "ultraToolbar2");
            stateButtonTool1.Checked = true;
            ultraToolbar2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool1});
            ultraToolbar3.DockedColumn = 2;
            ultraToolbar3.DockedRow = 0;
            resources.ApplyResources(ultraToolbar3, "ultraToolbar3");
            ultraToolbar3.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupColorPickerTool1});
            this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1,
            ultraToolbar2,
            ultraToolbar3});
            this.ultraToolbarsManager1.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            appearance2.Image = resources.GetObject("appearance2.Image");
            buttonTool3.SharedProps.AppearancesSmall.Appearance = appearance2;
            buttonTool3.SharedProps.Caption = resources.GetString("resource.Caption");
            buttonTool3.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            stateButtonTool2.Checked = true;
            appearance3.Image = resources.GetObject("appearance3.Image");
            stateButtonTool2.SharedProps.AppearancesSmall.Appearance = appearance3;
            stateButtonTool2.SharedProps.Caption = resources.GetString("resource.Caption1");
            stateButtonTool2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance4.Image = resources.GetObject("appearance4.Image");
            buttonTool4.SharedProps.AppearancesSmall.Appearance = appearance4;
            buttonTool4.SharedProps.Caption = resources.GetString("resource.Caption2");
            buttonTool4.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            popupColorPickerTool2.SharedProps.Caption = resources.GetString("resource.Caption3");
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool3,
            stateButtonTool2,
            buttonTool4,
            popupColorPickerTool2});
            this.ultraToolbarsManager1.ToolValueChanged += new Infragistics.Win.UltraWinToolbars.ToolEventHandler(this.ultraToolbarsManager1_ToolValueChanged);
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            // 
            // FormStatistics_Fill_Panel
            // 
            this.FormStatistics_Fill_Panel.Controls.Add(this.ultraTabStripControl1);
            this.FormStatistics_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.FormStatistics_Fill_Panel, "FormStatistics_Fill_Panel");
            this.FormStatistics_Fill_Panel.Name = "FormStatistics_Fill_Panel";
            // 
            // ultraTabStripControl1
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            this.ultraTabStripControl1.ActiveTabAppearance = appearance1;
            this.ultraTabStripControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            resources.ApplyResources(this.ultraTabStripControl1, "ultraTabStripControl1");
            this.ultraTabStripControl1.Name = "ultraTabStripControl1";
            this.ultraTabStripControl1.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.panel2});
            this.ultraTabStripControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabStripControl1.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Excel;
            this.ultraTabStripControl1.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.BottomLeft;
            resources.ApplyResources(ultraTab1, "ultraTab1");
            resources.ApplyResources(ultraTab2, "ultraTab2");
            resources.ApplyResources(ultraTab3, "ultraTab3");
            resources.ApplyResources(ultraTab4, "ultraTab4");
            this.ultraTabStripControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4});
            this.ultraTabStripControl1.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.ultraTabStripControl1_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Controls.Add(this.panel2);
            resources.ApplyResources(this.ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.Window;
            this.panel2.Controls.Add(this.themedPanel1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // themedPanel1
            // 
            this.themedPanel1.Controls.Add(this.pnlToScroll);
            resources.ApplyResources(this.themedPanel1, "themedPanel1");
            this.themedPanel1.Name = "themedPanel1";
            // 
            // pnlToScroll
            // 
            resources.ApplyResources(this.pnlToScroll, "pnlToScroll");
            this.pnlToScroll.Controls.Add(this.pnlMain);
            this.pnlToScroll.Name = "pnlToScroll";
            this.pnlToScroll.Resize += new System.EventHandler(this.pnlToScroll_Resize);
            // 
            // pnlMain
            // 
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.BackColor = System.Drawing.Color.White;
            this.pnlMain.MinimumSize = new System.Drawing.Size(0, 20);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Click += new System.EventHandler(this.pnlMain_Click);
            // 
            // _FormStatistics_Toolbars_Dock_Area_Left
            // 
            this._FormStatistics_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FormStatistics_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._FormStatistics_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._FormStatistics_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._FormStatistics_Toolbars_Dock_Area_Left, "_FormStatistics_Toolbars_Dock_Area_Left");
            this._FormStatistics_Toolbars_Dock_Area_Left.Name = "_FormStatistics_Toolbars_Dock_Area_Left";
            this._FormStatistics_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _FormStatistics_Toolbars_Dock_Area_Right
            // 
            this._FormStatistics_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FormStatistics_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._FormStatistics_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._FormStatistics_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._FormStatistics_Toolbars_Dock_Area_Right, "_FormStatistics_Toolbars_Dock_Area_Right");
            this._FormStatistics_Toolbars_Dock_Area_Right.Name = "_FormStatistics_Toolbars_Dock_Area_Right";
            this._FormStatistics_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _FormStatistics_Toolbars_Dock_Area_Top
            // 
            this._FormStatistics_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FormStatistics_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._FormStatistics_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._FormStatistics_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._FormStatistics_Toolbars_Dock_Area_Top, "_FormStatistics_Toolbars_Dock_Area_Top");
            this._FormStatistics_Toolbars_Dock_Area_Top.Name = "_FormStatistics_Toolbars_Dock_Area_Top";
            this._FormStatistics_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _FormStatistics_Toolbars_Dock_Area_Bottom
            // 
            this._FormStatistics_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FormStatistics_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._FormStatistics_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._FormStatistics_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._FormStatistics_Toolbars_Dock_Area_Bottom, "_FormStatistics_Toolbars_Dock_Area_Bottom");
            this._FormStatistics_Toolbars_Dock_Area_Bottom.Name = "_FormStatistics_Toolbars_Dock_Area_Bottom";
            this._FormStatistics_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // ultraDockManager1
            // 
            dockableControlPane1.Control = this.panel1;
            dockableControlPane1.Key = "ChartControlPane";
            dockableControlPane1.OriginalControlBounds = new System.Drawing.Rectangle(105, 39, 192, 291);
            dockableControlPane1.Size = new System.Drawing.Size(100, 100);
            resources.ApplyResources(dockableControlPane1, "dockableControlPane1");
            dockAreaPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane1});
            dockAreaPane1.Size = new System.Drawing.Size(209, 244);
            this.ultraDockManager1.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
            dockAreaPane1});
            this.ultraDockManager1.HostControl = this;
            this.ultraDockManager1.ShowCloseButton = false;
            this.ultraDockManager1.ShowDisabledButtons = false;
            this.ultraDockManager1.WindowStyle = Infragistics.Win.UltraWinDock.WindowStyle.VisualStudio2005;
            // 
            // _FormStatisticsUnpinnedTabAreaLeft
            // 
            resources.ApplyResources(this._FormStatisticsUnpinnedTabAreaLeft, "_FormStatisticsUnpinnedTabAreaLeft");
            this._FormStatisticsUnpinnedTabAreaLeft.Name = "_FormStatisticsUnpinnedTabAreaLeft";
            this._FormStatisticsUnpinnedTabAreaLeft.Owner = this.ultraDockManager1;
            // 
            // _FormStatisticsUnpinnedTabAreaRight
            // 
            resources.ApplyResources(this._FormStatisticsUnpinnedTabAreaRight, "_FormStatisticsUnpinnedTabAreaRight");
            this._FormStatisticsUnpinnedTabAreaRight.Name = "_FormStatisticsUnpinnedTabAreaRight";
            this._FormStatisticsUnpinnedTabAreaRight.Owner = this.ultraDockManager1;
            // 
            // _FormStatisticsUnpinnedTabAreaTop
            // 
            resources.ApplyResources(this._FormStatisticsUnpinnedTabAreaTop, "_FormStatisticsUnpinnedTabAreaTop");
            this._FormStatisticsUnpinnedTabAreaTop.Name = "_FormStatisticsUnpinnedTabAreaTop";
            this._FormStatisticsUnpinnedTabAreaTop.Owner = this.ultraDockManager1;
            // 
            // _FormStatisticsUnpinnedTabAreaBottom
            // 
            resources.ApplyResources(this._FormStatisticsUnpinnedTabAreaBottom, "_FormStatisticsUnpinnedTabAreaBottom");
            this._FormStatisticsUnpinnedTabAreaBottom.Name = "_FormStatisticsUnpinnedTabAreaBottom";
            this._FormStatisticsUnpinnedTabAreaBottom.Owner = this.ultraDockManager1;
            // 
            // _FormStatisticsAutoHideControl
            // 
            resources.ApplyResources(this._FormStatisticsAutoHideControl, "_FormStatisticsAutoHideControl");
            this._FormStatisticsAutoHideControl.Name = "_FormStatisticsAutoHideControl";
            this._FormStatisticsAutoHideControl.Owner = this.ultraDockManager1;
            // 
            // windowDockingArea1
            // 
            this.windowDockingArea1.Controls.Add(this.dockableWindow1);
            resources.ApplyResources(this.windowDockingArea1, "windowDockingArea1");
            this.windowDockingArea1.Name = "windowDockingArea1";
            this.windowDockingArea1.Owner = this.ultraDockManager1;
            // 
            // dockableWindow1
            // 
            this.dockableWindow1.Controls.Add(this.panel1);
            resources.ApplyResources(this.dockableWindow1, "dockableWindow1");
            this.dockableWindow1.Name = "dockableWindow1";
            this.dockableWindow1.Owner = this.ultraDockManager1;
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // FormStatistics
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._FormStatisticsAutoHideControl);
            this.Controls.Add(this.FormStatistics_Fill_Panel);
            this.Controls.Add(this.windowDockingArea1);
            this.Controls.Add(this._FormStatisticsUnpinnedTabAreaBottom);
            this.Controls.Add(this._FormStatisticsUnpinnedTabAreaTop);
            this.Controls.Add(this._FormStatisticsUnpinnedTabAreaRight);
            this.Controls.Add(this._FormStatisticsUnpinnedTabAreaLeft);
            this.Controls.Add(this._FormStatistics_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._FormStatistics_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._FormStatistics_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._FormStatistics_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this.ultraStatusBar1);
            this.MinimizeBox = false;
            this.Name = "FormStatistics";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormStatistics_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTree1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCardTemplates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.FormStatistics_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabStripControl1)).EndInit();
            this.ultraTabStripControl1.ResumeLayout(false);
            this.ultraTabSharedControlsPage1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.themedPanel1.ResumeLayout(false);
            this.pnlToScroll.ResumeLayout(false);
            this.pnlToScroll.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDockManager1)).EndInit();
            this.windowDockingArea1.ResumeLayout(false);
            this.dockableWindow1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
