/*
 * Supplies drawing colors for the time-line controls and keeps one cached ColorDescriptor per
 * distinct Color. Because of this cache, the pens and brush for a color are built at most once and
 * are shared by every caller. A single instance, created by the static field initializer, fills
 * the fixed palettes in InitializeColors: operator tasks and selector, splitter, scroller, row
 * selector and player. The nested palette classes store only Color values. Each of their
 * ColorDescriptor properties asks Instance for the cached descriptor of the current value on every
 * read, so a changed color takes effect on the next read, and cache lookups are serialized by a
 * lock.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Dalc;

namespace TimeControls
{
    public class ColorManager
    {
        #region OperatorTasksDescriptor class

        /// <summary>
        /// Palette for operator task rows: idle and selected cell colors, selector colors, and four
        /// freely settable colors for tasks, calls, text and lines.
        /// </summary>
        public class OperatorTasksDescriptor
        {
            #region Members

            public OperatorTaskDescriptor Idle
            {
                get;
                private set;
            }

            public OperatorTaskDescriptor Selected
            {
                get;
                private set;
            }

            public OperatorSelectorDescriptor Selector
            {
                get;
                private set;
            }

            /// <summary>
            /// Looked up through the shared cache on each read, so assigning TaskColor switches
            /// this to the descriptor of the new color; Call, Text and Line behave the same way.
            /// </summary>
            public ColorDescriptor Task
            {
                get
                {
                    return Instance[TaskColor];
                }
            }

            public ColorDescriptor Call
            {
                get
                {
                    return Instance[CallColor];
                }
            }

            public ColorDescriptor Text
            {
                get
                {
                    return Instance[TextColor];
                }
            }

            public ColorDescriptor Line
            {
                get
                {
                    return Instance[LineColor];
                }
            }

            /// <summary>
            /// Unlike Idle, Selected and Selector, these four colors are not set by the
            /// constructor; InitializeColors assigns them through an object initializer after
            /// construction.
            /// </summary>
            public Color TextColor
            {
                get;					
                set;
            }

            public Color TaskColor
            {
                get;
                set;
            }

            public Color CallColor
            {
                get;
                set;
            }

            public Color LineColor
            {
                get;
                set;
            }

            #endregion

            #region Constructors

            /// <summary>
            /// Parameters map in order to the idle and selected backgrounds and to the selector's
            /// border, cursor, dimmer and slider colors; idle text follows the system control text
            /// color, while selected text is always black.
            /// </summary>
            public OperatorTasksDescriptor(Color _idle, Color _selected, Color _border, Color _cursor, Color _dimmer, Color _slider)
            {
                Idle = new OperatorTaskDescriptor()
                {
                    BackColor = _idle,
                    TextColor = SystemColors.ControlText
                };

                Selected = new OperatorTaskDescriptor()
                {
                    BackColor = _selected,
                    TextColor = Color.Black
                };

                Selector = new OperatorSelectorDescriptor()
                {
                    BorderColor = _border,
                    CursorColor = _cursor,
                    DimmerColor = _dimmer,
                    SliderColor = _slider
                };
            }

            #endregion
        }

        #endregion

        #region OperatorSelectorDescriptor class

        /// <summary>
        /// Colors of the operator selector; its four Color properties have public setters, and the
        /// matching descriptor properties read from the cache each time.
        /// </summary>
        public class OperatorSelectorDescriptor
        {
            #region Members

            public ColorDescriptor Border
            {
                get
                {
                    return Instance[BorderColor];
                }
            }

            public ColorDescriptor Cursor
            {
                get
                {
                    return Instance[CursorColor];
                }
            }

            public ColorDescriptor Dimmer
            {
                get
                {
                    return Instance[DimmerColor];
                }
            }

            public ColorDescriptor Slider
            {
                get
                {
                    return Instance[SliderColor];
                }
            }

            public Color BorderColor
            {
                get;
                set;
            }

            public Color CursorColor
            {
                get;
                set;
            }

            public Color DimmerColor
            {
                get;
                set;
            }

            public Color SliderColor
            {
                get;
                set;
            }

            #endregion
        }

        #endregion

        #region OperatorTaskDescriptor class

        /// <summary>
        /// Background and text colors of one task cell state, used for both Idle and Selected.
        /// </summary>
        public class OperatorTaskDescriptor
        {
            #region Members

            public ColorDescriptor Background
            {
                get
                {
                    return Instance[BackColor];
                }
            }

            public ColorDescriptor Text
            {
                get
                {
                    return Instance[TextColor];
                }
            }

            public Color BackColor
            {
                get;
                set;
            }

            public Color TextColor
            {
                get;
                set;
            }

            #endregion
        }

        #endregion

        #region SplitterDescriptor class

        /// <summary>
        /// Light and dark colors are fixed at construction; the descriptors come from the shared
        /// cache.
        /// </summary>
        public class SplitterDescriptor
        {
            #region Members

            public ColorDescriptor Light
            {
                get
                {
                    return Instance[LightColor];
                }
            }

            public ColorDescriptor Dark
            {
                get
                {
                    return Instance[DarkColor];
                }
            }

            public Color LightColor
            {
                get;
                private set;
            }

            public Color DarkColor
            {
                get;
                private set;
            }

            #endregion

            #region Constructors

            public SplitterDescriptor(Color _light, Color _dark)
            {
                LightColor = _light;
                DarkColor = _dark;
            }

            #endregion
        }

        #endregion

        #region ScrollerDescriptor class

        /// <summary>
        /// Same shape as SplitterDescriptor, kept as a separate type for the scroller palette.
        /// </summary>
        public class ScrollerDescriptor
        {
            #region Members

            public ColorDescriptor Light
            {
                get
                {
                    return Instance[LightColor];
                }
            }

            public ColorDescriptor Dark
            {
                get
                {
                    return Instance[DarkColor];
                }
            }

            public Color LightColor
            {
                get;
                private set;
            }

            public Color DarkColor
            {
                get;
                private set;
            }

            #endregion

            #region Constructors

            public ScrollerDescriptor(Color _light, Color _dark)
            {
                LightColor = _light;
                DarkColor = _dark;
            }

            #endregion
        }

        #endregion

        #region PlayerDescriptor class

        /// <summary>
        /// Holds only the static-content colors of the player, built from the three constructor
        /// arguments.
        /// </summary>
        public class PlayerDescriptor
        {
            #region Members

            public PlayerStaticContentDescriptor StaticContent
            {
                get;
                private set;
            }

            #endregion

            #region Constructors

            public PlayerDescriptor(Color _backColor, Color _foreColor, Color _borderColor)
            {
                StaticContent = new PlayerStaticContentDescriptor(_backColor, _foreColor, _borderColor);
            }

            #endregion
        }

        #endregion

        #region PlayerStaticContentDescriptor class

        /// <summary>
        /// Background, foreground and border colors fixed at construction, each exposed as a cached
        /// descriptor.
        /// </summary>
        public class PlayerStaticContentDescriptor
        {
            #region Members

            public ColorDescriptor Background
            {
                get
                {
                    return Instance[BackColor];
                }
            }

            public ColorDescriptor Foreground
            {
                get
                {
                    return Instance[ForeColor];
                }
            }

            public ColorDescriptor Border
            {
                get
                {
                    return Instance[BorderColor];
                }
            }

            public Color BackColor
            {
                get;
                private set;
            }

            public Color ForeColor
            {
                get;
                private set;
            }

            public Color BorderColor
            {
                get;
                private set;
            }

            #endregion

            #region Constructors

            public PlayerStaticContentDescriptor(Color _backColor, Color _foreColor, Color _borderColor)
            {
                BackColor = _backColor;
                ForeColor = _foreColor;
                BorderColor = _borderColor;
            }

            #endregion
        }

        #endregion

        #region ColorDescriptor class

        /// <summary>
        /// Wraps one color and creates its drawing objects on first use. Instances returned by the
        /// indexer are shared through the cache, so a caller that disposed Pen, DottedPen or Brush
        /// would break every other user of the same color.
        /// </summary>
        public class ColorDescriptor
        {
            #region Members

            public Color Color
            {
                get;
                private set;
            }

            public Pen Pen
            {
                get
                {
                    // Creates the solid pen on the first read and returns the stored one
                    // afterwards.
                    return m_pen ?? (m_pen = new Pen(Color));
                }
            }

            /// <summary>
            /// Kept separate from Pen, because setting DashStyle on the shared solid pen would make
            /// every solid line drawn with this color dotted.
            /// </summary>
            public Pen DottedPen
            {
                get
                {					
                    if (m_penDotted == null)
                    {
                        m_penDotted = new Pen(Color);
                        m_penDotted.DashStyle = DashStyle.Dot;
                    }

                    return m_penDotted;
                }
            }

            public Brush Brush
            {
                get
                {
                    return m_brush ?? (m_brush = new SolidBrush(Color));
                }
            }

            #endregion

            #region Private members

            private Pen m_pen;
            private Brush m_brush;
            private Pen m_penDotted;

            #endregion

            #region Constructors

            public ColorDescriptor(Color _color)
            {
                Color = _color;
            }

            #endregion
        }

        #endregion

        #region Singleton

        /// <summary>
        /// Set once by the static field initializer and still null while the constructor runs.
        /// Nothing called from InitializeColors may therefore read a descriptor property, since all
        /// of them go through Instance.
        /// </summary>
        public static ColorManager Instance
        {
            get
            {
                return m_instance;
            }
        }

        #endregion

        #region Public indexer

        /// <summary>
        /// Returns the cached descriptor for the color, creating it on first request. Keys use
        /// System.Drawing.Color equality, which also compares the name, so Color.Black and an equal
        /// ARGB value built with FromArgb get separate entries.
        /// </summary>
        public ColorDescriptor this[Color _color]
        {
            get
            {
                return GetDescriptor(_color);
            }
        }

        /// <summary>
        /// Shifts red, green and blue by the same delta and drops the input's alpha, because
        /// three-argument FromArgb yields an opaque color. Example: (10, 100, 250) with delta 20
        /// gives (30, 120, 230), since blue would pass 255 and is shifted down instead.
        /// </summary>
        public static Color OffsetColor(Color _color, int _delta)
        {
            return Color.FromArgb(OffsetColorComponent(_color.R, _delta), OffsetColorComponent( _color.G, _delta), OffsetColorComponent(_color.B, _delta));
        }

        /// <summary>
        /// If the offset leaves the 0 to 255 range, the delta is applied in the opposite direction:
        /// component 10 with delta -20 gives -10, so 10 + 20 = 30 is returned.
        /// </summary>
        public static byte OffsetColorComponent(byte _component, int _delta)
        {
            int c = _component + _delta;

            if (c < 0 || c > byte.MaxValue)
                return (byte)(_component - _delta);

            return (byte)c;
        }

        /// <summary>
        /// Returns the palette built in InitializeColors; this object's color setters are public,
        /// so a change made through it is seen by every control reading the singleton.
        /// </summary>
        public OperatorTasksDescriptor OperatorTask
        {
            get
            {
                return m_operatorTask;
            }
        }

        public SplitterDescriptor Splitter
        {
            get
            {
                return m_splitter;
            }
        }

        public ScrollerDescriptor Scroller
        {
            get
            {
                return m_scroller;
            }
        }

        public ColorDescriptor RowSelector
        {
            get
            {
                return m_rowSelector;
            }
        }

        public PlayerDescriptor Player
        {
            get
            {
                return m_player;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Private so that Instance stays the only object; the palettes are ready as soon as
        /// construction finishes.
        /// </summary>
        private ColorManager()
        {
            InitializeColors();
        }

        private void InitializeColors()
        {
            // Arguments in order: idle background, selected background (alpha 200), selector
            // border, cursor, dimmer (white at alpha 100) and slider.
            m_operatorTask = new OperatorTasksDescriptor(
                SystemColors.Window,
                Color.FromArgb(200, 168, 209, 244),
                Color.FromArgb(60, 151, 229),
                Color.FromArgb(178, 34, 234),
                Color.FromArgb(100, Color.White),               
                Color.FromArgb(178, 34, 34)
            )
            {
                TaskColor = Color.FromArgb(200, 89, 193, 133),
                CallColor = Color.FromArgb(200, 248, 234, 121),
                LineColor = Color.FromArgb(255, 180, 180, 180),
                TextColor = Color.Black
            };

            m_splitter = new SplitterDescriptor(Color.DarkGray, Color.DarkGray);
            m_scroller = new ScrollerDescriptor(SystemColors.Control, Color.DimGray);
            // The control color is darkened by 20 per channel, or lightened where a channel would
            // fall below zero. It is then given alpha 90, because OffsetColor returns it opaque.
            m_rowSelector = new ColorDescriptor(Color.FromArgb(90, OffsetColor(SystemColors.Control, -20)));
            m_player = new PlayerDescriptor(Color.FromArgb(232, 232, 232), SystemColors.ControlText, Color.FromArgb(180, 180, 180));
        }

        /// <summary>
        /// Lookup and insertion happen under one lock, so when two threads ask for the same new
        /// color, the second finds the descriptor the first one stored and both get the same
        /// object.
        /// </summary>
        private ColorDescriptor GetDescriptor(Color _color)
        {
            ColorDescriptor result = null;

            lock (m_syncRoot)
            {
                if (!m_items.TryGetValue(_color, out result))
                {
                    m_items[_color] = result = new ColorDescriptor(_color);
                }
            }

            return result;
        }

        #endregion

        #region Private members

        private static ColorManager m_instance = new ColorManager();
        /// <summary>
        /// Grows with every distinct color requested and entries are never removed, so descriptors
        /// and their pens and brushes stay alive as long as the singleton.
        /// </summary>
        private Dictionary<Color, ColorDescriptor> m_items = new Dictionary<Color, ColorDescriptor>();
        /// <summary>
        /// Private lock object guarding m_items.
        /// </summary>
        private object m_syncRoot = new object();
        private OperatorTasksDescriptor m_operatorTask;
        private SplitterDescriptor m_splitter;
        private ScrollerDescriptor m_scroller;
        private ColorDescriptor m_rowSelector;
        private PlayerDescriptor m_player;

        #endregion
    }
}
