/*
 * Turns a list of scored cards into WinForms chart controls. It makes one column-chart UCBlock
 * each for the card template, each block and each block parameter, plus one pie-chart
 * UCGlobalParameter per global parameter that counts how often each value occurs. The constructor
 * does all the aggregation, so the charts already hold their data when Build places them in a
 * panel, adds the pie grid and a header, and refreshes them. Build must run before
 * ScrollToControl, which uses the panel stored there. Clicks on the child charts are passed on
 * through ColumnChartDataClicked and PieChartDataClicked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ScoreStatistics.Controls;
using drawing = System.Drawing;


namespace ScoreStatistics.Classes
{
    /// <summary>
    /// класс, который рисует графики
    /// </summary>
    public class StatisticsBlocks
    {
        /// <summary>
        /// One signature for both forwarded events. Handlers receive the child chart's event args
        /// unchanged.
        /// </summary>
        public delegate void ChartDataClickedDelegate(PaintElementClickedEventArgs e);
        public event ChartDataClickedDelegate ColumnChartDataClicked;
        public event ChartDataClickedDelegate PieChartDataClicked;

        /// <summary>
        /// Supplies the operator name shown in the header.
        /// </summary>
        private Dalc.CTIOperator m_Operator;
        private List<Dalc.Score.Card> m_Cards;
        private Dalc.Score.CardTemplate m_CardTemplate;
        /// <summary>
        /// Averages and maxima keyed by template, block and block parameter ID. A null m_ParamsAvg
        /// turns off average drawing and skips every lookup. When it is set, both dictionaries must
        /// hold every ID that is met, or the indexers throw KeyNotFoundException.
        /// </summary>
        private Dictionary<Guid, double> m_ParamsAvg;
        private Dictionary<Guid, double> m_ParamsMax;
        private Guid m_VisibleElementId;
        /// <summary>
        /// Template, block and block parameter UCBlocks share this single key space, so a repeated
        /// Guid makes the later level reuse the earlier control.
        /// </summary>
        private Dictionary<Guid, UCBlock> m_Blocks = new Dictionary<Guid, UCBlock>();
        /// <summary>
        /// One pie chart per global parameter ID, each keeping a count per distinct value string.
        /// </summary>
        private Dictionary<Guid, UCGlobalParameter> m_Parameters = new Dictionary<Guid, UCGlobalParameter>();
        private TimeInterval m_TimeInterval;
        private Panel m_PanelContainer;
        /// <summary>
        /// Template paint elements copied into every new column chart; m_PEsPie plays the same role
        /// for pie charts.
        /// </summary>
        private List<Infragistics.UltraChart.Resources.Appearance.PaintElement> m_PEsColumn;
        private List<Infragistics.UltraChart.Resources.Appearance.PaintElement> m_PEsPie;

        /// <summary>
        /// Picks the horizontal key of every point: the card start time when true, and the
        /// formatted call ID when false.
        /// </summary>
        private bool m_FullTimeRange;
        private StatisticsPerson m_StatisticsPerson;
        private bool m_IsGroupOfOperators;
        private UCHeader m_Header = new UCHeader();



        /// <summary>
        /// Keeps the passed lists and dictionaries by reference and aggregates all cards at once.
        /// </summary>
        public StatisticsBlocks(Dalc.Score.CardTemplate _CardTemplate, List<Dalc.Score.Card> _Cards, Dalc.CTIOperator _Operator,
            Guid _VisibleElementId, TimeInterval _TimeInterval, Dictionary<Guid, double> _ParamsAvg, Dictionary<Guid, double> _ParamsMax,
            bool _FullTimeRange, List<Infragistics.UltraChart.Resources.Appearance.PaintElement> _PEsColumn, List<Infragistics.UltraChart.Resources.Appearance.PaintElement> _PEsPie,
            StatisticsPerson _StatisticsPerson, bool _IsGroupOfOperators)
        {
            m_CardTemplate = _CardTemplate;
            m_Cards = _Cards;
            m_Operator = _Operator;
            m_VisibleElementId = _VisibleElementId;
            m_TimeInterval = _TimeInterval;
            m_ParamsAvg = _ParamsAvg;
            m_ParamsMax = _ParamsMax;
            m_FullTimeRange = _FullTimeRange;
            m_PEsColumn = _PEsColumn;
            m_PEsPie = _PEsPie;
            m_StatisticsPerson = _StatisticsPerson;
            m_IsGroupOfOperators = _IsGroupOfOperators;
            InitBlocks();
            // RefreshCalculateDateValue gets the interval only after every card has added its
            // points, which is why this step follows InitBlocks.
            if (_FullTimeRange)
            {
                foreach (UCBlock _Block in m_Blocks.Values)
                {
                    _Block.RecalculateDateValue(m_TimeInterval);
                }
            }
        }

        /// <summary>
        /// For each card, counts global parameter values into pie charts and then scores the card
        /// bottom up. A block scores the weighted mean of its parameter values, and the card scores
        /// the weighted mean of its block scores. Each level adds one DateValue per card to its
        /// UCBlock, which is created the first time its ID is met. Example: parameter values 8 and
        /// 6 with weights 1 and 3 give a block score of (8+18)/4 = 6.5; blocks 6.5 and 9, each
        /// weighted 2, give a card score of (13+18)/4 = 7.75.
        /// </summary>
        private void InitBlocks()
        {
            UCBlock cardBlock;
            UCBlock blockBlock;
            UCBlock subBlock;
            UCGlobalParameter visualGlobalParameterBlock;
            string paramValue;
            float cardValue;
            float cardWeightsSum;
            float blockValue;
            float blockWeightsSum;
            int subBlockValue;
            //
            // иду циклом по карточкам
            //
            foreach (Dalc.Score.Card _card in m_Cards)
            {
                foreach (Dalc.Score.GlobalParameter _param in m_CardTemplate.Parameters)
                {
                    // The value string itself becomes the pie slice key, so the same text on
                    // different cards falls into one slice.
                    paramValue = _card.GlobalParameterValues[_param.ID].Value;
                    //
                    // если еще не создал блок, то создаю его
                    //
                    if (!m_Parameters.ContainsKey(_param.ID))
                    {
                        // First card carrying this parameter: the pie chart is created, registered
                        // by ID, titled and wired for click forwarding.
                        visualGlobalParameterBlock = new UCGlobalParameter();
                        //
                        // коллекция блоков, более производительный, чем FindControl аналог -- Hashtable
                        //
                        m_Parameters.Add(_param.ID, visualGlobalParameterBlock);
                        //
                        // собственно блок
                        visualGlobalParameterBlock.Dock = DockStyle.Fill;
                        visualGlobalParameterBlock.Name = "global_parameter_" + _param.ID.ToString();
                        // Clears the default elements so the chart uses only the copy of m_PEsPie
                        // added next.
                        visualGlobalParameterBlock.PaintElements.Clear();
                        //
                        // присваиваю дивайсу настройки отображения
                        //
                        visualGlobalParameterBlock.PaintElements.AddRange(m_PEsPie.ToArray());
                        visualGlobalParameterBlock.Title = _param.ParameterType.Name;
                        visualGlobalParameterBlock.ChartDataClicked += new UCGlobalParameter.ChartDataClickedDelegate(visualGlobalParameterBlock_ChartDataClicked);
                    }
                    else
                    {
                        //
                        // если блок уже существует, то работаю с найденым блоком
                        //
                        visualGlobalParameterBlock = m_Parameters[_param.ID];
                    }
                    //
                    // добавляю/увеличиваю значение на блоке
                    //
                    
                    if (visualGlobalParameterBlock.ParameterValues.ContainsKey(paramValue))
                    {
                         visualGlobalParameterBlock.ParameterValues[paramValue] = visualGlobalParameterBlock.ParameterValues[paramValue] + 1;
                    }
                    else
                    {
                        // The first card with this value starts its slice at 1.
                        visualGlobalParameterBlock.ParameterValues.Add(paramValue, 1);
                    }
                }
                //
                // берем карточки
                //
                cardValue = 0;
                cardWeightsSum = 0;
                // The template-level chart is created on the first card only and titled with the
                // template name.
                if (!m_Blocks.ContainsKey(m_CardTemplate.ID))
                {
                    // Every block starts visible, and it draws an average only when averages were
                    // supplied.
                    cardBlock = CreateBlock(true, m_CardTemplate.Name, m_ParamsAvg != null);
                    cardBlock.ID = m_CardTemplate.ID;
                    cardBlock.IsDate = m_FullTimeRange;
                    m_Blocks.Add(m_CardTemplate.ID, cardBlock);
                }
                foreach (Dalc.Score.Block _block in m_CardTemplate.Blocks)
                {
                    //
                    // подсчет значений блоков
                    //
                    blockValue = 0;
                    blockWeightsSum = 0;
                    if (!m_Blocks.ContainsKey(_block.ID))
                    {
                        // Header path grows one level per depth: template::block here, and
                        // template::block::parameter for sub-parameters.
                        blockBlock = CreateBlock(true, m_CardTemplate.Name + "::" + _block.BlockType.Name, m_ParamsAvg != null);
                        blockBlock.ID = _block.ID;
                        blockBlock.IsDate = m_FullTimeRange;
                        m_Blocks.Add(_block.ID, blockBlock);
                    }
                    foreach (Dalc.Score.BlockParameter _blockSubParameter in _block.Parameters)
                    {
                        //
                        // подсчет значений подблоков
                        //
                        subBlockValue = _card.BlockParameterValues[_blockSubParameter.ID].Value;
                        // Both the weighted value and the weight are summed, so dividing them
                        // after the loop gives the weighted mean.
                        blockValue += subBlockValue * _blockSubParameter.Weight;
                        blockWeightsSum += _blockSubParameter.Weight;
                        //
                        // создаем под блоки отдельно, для экономии ресурсов, так как под блоков может
                        // вычислится несколько на карточке
                        if (!m_Blocks.ContainsKey(_blockSubParameter.ID))
                        {
                            // Created only once across all cards, so each card adds one more point
                            // to the same chart.
                            subBlock = CreateBlock(true, m_CardTemplate.Name + "::" + _block.BlockType.Name + "::" + _blockSubParameter.ParameterType.Name,
                                m_ParamsAvg != null);
                            subBlock.ID = _blockSubParameter.ID;
                            // блоки с графиками должны знать, что им рисовать -- усреднение или значения
                            subBlock.IsDate = m_FullTimeRange;
                            m_Blocks.Add(_blockSubParameter.ID, subBlock);
                        }// если есть уже блок, то просто формируем ссылку
                        else
                        {
                            subBlock = m_Blocks[_blockSubParameter.ID];
                        }
                        // Avg and MaxValue are written again for every card, but each write uses
                        // the same ID and so the same values.
                        if (m_ParamsAvg != null)
                        {
                            subBlock.Avg = m_ParamsAvg[_blockSubParameter.ID];
                            subBlock.MaxValue = m_ParamsMax[_blockSubParameter.ID];
                        }
                        // The same key choice is repeated at the block and card levels so all
                        // charts share one axis kind.
                        if (m_FullTimeRange)
                        {
                            subBlock.DateValues.Add(new DateValue(subBlockValue, _card.StartTime));
                        }
                        else
                        {
                            subBlock.DateValues.Add(new DateValue(subBlockValue, ConvertCallLID(_card.CallLID)));
                        }
                    } //foreach (Dalc.Score.BlockParameter _blockSubParameter in _block.Parameters)
                    //
                    //make main block calculations
                    //
                    blockBlock = m_Blocks[_block.ID];
                    // When a block has no parameters or its weights add to zero, this float
                    // division is 0/0 and gives NaN. That NaN also carries into the card score.
                    blockValue = blockValue / blockWeightsSum;
                    if (m_ParamsAvg != null)
                    {
                        blockBlock.Avg = m_ParamsAvg[_block.ID];
                        blockBlock.MaxValue = m_ParamsMax[_block.ID];
                    }
                    if (m_FullTimeRange)
                    {
                        blockBlock.DateValues.Add(new DateValue(blockValue, _card.StartTime));
                    }
                    else
                    {
                        blockBlock.DateValues.Add(new DateValue(blockValue, ConvertCallLID(_card.CallLID)));
                    }
                    // The block score feeds the card score with the block's own weight.
                    cardValue += blockValue * _block.Weight;
                    cardWeightsSum += _block.Weight;
                } //foreach (Dalc.Score.Block _block in m_CardTemplate.Blocks)
                //
                //make main card block calculations
                //
                cardBlock = m_Blocks[m_CardTemplate.ID];
                // A template with no blocks, or with zero total weight, gives NaN here in the same
                // way.
                cardValue = cardValue / cardWeightsSum;
                if (m_ParamsAvg != null)
                {
                    cardBlock.Avg = m_ParamsAvg[m_CardTemplate.ID];
                    cardBlock.MaxValue = m_ParamsMax[m_CardTemplate.ID];
                }
                if (m_FullTimeRange)
                {
                    cardBlock.DateValues.Add(new DateValue(cardValue, _card.StartTime));
                }
                else
                {
                    cardBlock.DateValues.Add(new DateValue(cardValue, ConvertCallLID(_card.CallLID)));
                }
            } //foreach (Dalc.Score.Card _card in m_Cards)
        }


        /// <summary>
        /// Конвертировать значения GroupCallLID
        /// </summary>
        /// <param name="_callLID"></param>
        /// <returns></returns>
        public string ConvertCallLID(long _callLID)
        {
            // A value of -1 yields an empty axis label.
            if (_callLID == -1)
            {
                return "";
            }
            string _strLID = _callLID.ToString();
            // Each index counts the dashes already inserted, so 1234567890123 becomes
            // 1234-56-78-90123. The text needs at least 8 characters, including any minus sign, or
            // Insert throws ArgumentOutOfRangeException.
            _strLID = _strLID.Insert(4, "-").Insert(7, "-").Insert(10, "-");
            return _strLID;
        }



        /// <summary>
        /// Unknown IDs are ignored. The chart is not redrawn here.
        /// </summary>
        public void SetVisible(Guid _ID, bool _IsVisible)
        {
            if (m_Blocks.ContainsKey(_ID))
            {
                m_Blocks[_ID].Visible = _IsVisible;
            }
        }
        /// <summary>
        /// Создает блоки карточек графиков
        /// </summary>
        /// <returns>Значение ширины самого длинного блока</returns>
        public int Build(Panel _PanelContainer, List<Guid> checkedGuids)
        {
            // Stored for ScrollToControl.
            m_PanelContainer = _PanelContainer;
            
            // Removes whatever the panel held before, so it shows only this set of controls.
            _PanelContainer.Controls.Clear();

            List<UCBlock> controlOrder = new List<UCBlock>();
            int maxWidth = 0;
            foreach (UCBlock block in m_Blocks.Values)
            {
                controlOrder.Add(block);

                int checkedWidth = block.CalculateBlockWidth();
                if (maxWidth < checkedWidth)
                {
                    maxWidth = checkedWidth;
                }
            }
            
            // With Dock set to Top, controls added later dock nearer the top. Adding the blocks in
            // reverse, then the grid, then the header puts the header first, the pie grid second
            // and the blocks in m_Blocks order.
            for (int i = (controlOrder.Count - 1); i >= 0; i--)
            {
                _PanelContainer.Controls.Add(controlOrder[i]);
            }
            _PanelContainer.Controls.Add(CreateTableLayoutPanel());
            _PanelContainer.Controls.Add(CreateHeader());
            // The charts are filled while every block is still shown, so a block checked later shows its chart too.
            RefreshColumnCharts();
            RefreshPieCharts();

            // Indexes m_Blocks directly, so a Guid missing from it throws KeyNotFoundException.
            if (checkedGuids != null)
            {
                     foreach (Guid guid in checkedGuids)
                    {
                        m_Blocks[guid].Visible = true;
                    }
            }

                // Leaves only the checked blocks visible. When checkedGuids is null, the blocks
                // keep their current visibility.
                foreach (Control control in _PanelContainer.Controls)
                {
                    if (checkedGuids != null && control is UCBlock)
                    {
                        UCBlock block = (UCBlock)control;
                        if (checkedGuids.Contains(block.ID))
                            block.Visible = true;
                        else
                            block.Visible = false;

                    }

                }

           return maxWidth ;
        }
        /// <summary>
        /// Chooses the group or single-operator title resource, but the name always comes from
        /// m_Operator. The period uses the current culture's short date pattern.
        /// </summary>
        private UCHeader CreateHeader()
        {
            UCHeader header = new UCHeader();

            header.Header = m_IsGroupOfOperators ? NetUIResources.ResStringLoader.LoadString("FormStatistics_UCHeader_ReportOperators") : NetUIResources.ResStringLoader.LoadString("FormStatistics_UCHeader_ReportOperator");
            header.HeaderName = m_Operator.OperatorNameEx;
            header.HeaderTimePeriod = NetUIResources.ResStringLoader.LoadString("Date_From") +
                " " + m_TimeInterval.From.ToString("d") + " " + NetUIResources.ResStringLoader.LoadString("Date_To") +
                " " + m_TimeInterval.To.ToString("d");

            header.BackColor = drawing.Color.White;
            header.Dock = DockStyle.Top;
            header.Location = new drawing.Point(5, 5);
            header.Margin = new Padding(3, 3, 3, 10);
            header.Name = "ucHeader1";
            header.TabIndex = 0;
            return header;
        }
        /// <summary>
        /// Places the pie charts two per row, left then right, and rounds the row count up. For
        /// example, 5 parameters give 3 rows plus a final 7-pixel spacer row. Every row uses the
        /// height of the first chart; with no parameters the panel keeps only the spacer row.
        /// </summary>
        private TableLayoutPanel CreateTableLayoutPanel()
        {
            TableLayoutPanel parameterPanel = new TableLayoutPanel();
            int rowsCount = (m_Parameters.Count % 2 != 0) ?
                m_Parameters.Count / 2 + 1 :
                m_Parameters.Count / 2;

            parameterPanel.ColumnCount = 2;
            parameterPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            parameterPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));

            int horIndex = 0;
            int verIndex = 0;

            int parameterHeight = 0;
            foreach (UCGlobalParameter parameter in m_Parameters.Values)
            {
                if (parameterHeight == 0)
                {
                    parameterHeight = parameter.Height;
                }

                // verIndex is the column (0 or 1) and horIndex the row. The left column gets no
                // left margin and the right column no right margin.
                if (verIndex % 2 == 0)
                {
                    parameter.Margin = new Padding(0, 3, 3, 3);
                }
                else
                {
                    parameter.Margin = new Padding(3, 3, 0, 3);
                }

                parameterPanel.Controls.Add(parameter, verIndex++, horIndex);
                if (verIndex == 2)
                {
                    verIndex = 0;
                    horIndex++;
                }
            }

            if (m_Parameters.Values.Count % 2 != 0)
            {
                horIndex++;
            }

            parameterPanel.Dock = DockStyle.Top;
            parameterPanel.Margin = new Padding(0, 10, 0, 10);
            parameterPanel.Padding = new Padding(0);
            parameterPanel.Name = "tableLayoutPanel1";
            parameterPanel.RowCount = rowsCount + 1;
            for (int i = 0; i < rowsCount; i++)
            {
                parameterPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, parameterHeight));
            }
            parameterPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 7));
            // Rows are sized absolutely, so the minimum height is the sum of the rows plus the
            // spacer.
            parameterPanel.MinimumSize = new drawing.Size(0, rowsCount * parameterHeight + 7);
            return parameterPanel;
        }
        /// <summary>
        /// Создает карточку с повтором иерархии блоков контрольной карточки
        /// </summary>
        /// <param name="_IsVisible"></param>
        /// <param name="_HeaderText"></param>
        /// <param name="_DrawAvg"></param>
        /// <returns></returns>
        private UCBlock CreateBlock(bool _IsVisible, string _HeaderText, bool _DrawAvg)
        {
            UCBlock subBlock = new UCBlock();
            subBlock.DrawAvg = _DrawAvg;
            subBlock.HeaderText = _HeaderText;
            subBlock.Dock = DockStyle.Top;
            subBlock.Visible = _IsVisible;
            // Every column chart reports its clicks through this instance, which raises
            // ColumnChartDataClicked.
            subBlock.ChartDataClicked += new UCBlock.ChartDataClickedDelegate(subBlock_ChartDataClicked);
            subBlock.PaintElements.Clear();
            // ToArray copies the list, but all charts still share the same paint element objects.
            subBlock.PaintElements.AddRange(m_PEsColumn.ToArray());
            subBlock.StatisticsPerson = m_StatisticsPerson;

            return subBlock;
        }

        private void subBlock_ChartDataClicked(PaintElementClickedEventArgs e)
        {
            // The null check skips raising the event when nothing is subscribed, which avoids a
            // NullReferenceException.
            if (ColumnChartDataClicked != null)
            {
                ColumnChartDataClicked(e);
            }
        }
        private void visualGlobalParameterBlock_ChartDataClicked(PaintElementClickedEventArgs e)
        {
            if (PieChartDataClicked != null)
            {
                PieChartDataClicked(e);
            }
        }

        /// <summary>
        /// Uses the panel stored by Build and ignores IDs that have no block.
        /// </summary>
        public void ScrollToControl(Guid _BlockID)
        {
            if (m_Blocks.ContainsKey(_BlockID))
            {
                m_PanelContainer.ScrollControlIntoView(m_Blocks[_BlockID]);
            }
        }

        /// <summary>
        /// Hidden blocks are skipped, so a block shown later needs another refresh to redraw.
        /// </summary>
        public void RefreshColumnCharts()
        {
            foreach (UCBlock _Block in m_Blocks.Values)
            {
                if (_Block.Visible)
                {
                    _Block.RefreshChart();
                }
            }
        }

        /// <summary>
        /// Same rule for the pie charts: only visible ones are redrawn.
        /// </summary>
        public void RefreshPieCharts()
        {
            foreach (UCGlobalParameter _Block in m_Parameters.Values)
            {
                if (_Block.Visible)
                {
                    _Block.RefreshChart();
                }
            }
        }
    }
}
