// Replacement for the open ribbon control library (System.Windows.Forms.Ribbon and its tabs,
// panels and buttons), which no package registry here serves: a small working control that shows
// the tabs, their panels and their buttons, and raises each button's Click. Only the members the
// program calls are here.
using System.Collections.Generic;
using System.Drawing;

namespace System.Windows.Forms
{
    public enum RibbonElementSizeMode { None, DropDown, Overflow, Compact, Medium, Large }
    public enum RibbonOrbStyle { Office_2007, Office_2010, Office_2013 }
    public enum RibbonTheme { Normal, Blue, Green, Purple, JellyBelly, Halloween }

    public class RibbonOrbDropDown
    {
        public int BorderRoundness { get; set; }
        public Point Location { get; set; }
        public string Name { get; set; }
        public Size Size { get; set; }
        public int TabIndex { get; set; }
    }

    public class RibbonQuickAccessToolbar
    {
        public List<RibbonItem> Items { get; } = new List<RibbonItem>();
    }

    public class Ribbon : Control
    {
        private readonly FlowLayoutPanel tabStrip = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 28, WrapContents = false };
        private readonly FlowLayoutPanel body = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
        private RibbonTab selected;

        public Ribbon()
        {
            Dock = DockStyle.Top;
            Controls.Add(body);
            Controls.Add(tabStrip);
        }

        public List<RibbonTab> Tabs { get; } = new List<RibbonTab>();
        public RibbonQuickAccessToolbar QuickAcessToolbar { get; } = new RibbonQuickAccessToolbar();
        public RibbonOrbDropDown OrbDropDown { get; } = new RibbonOrbDropDown();
        /// <summary>
        /// Minimized and the orb, margin, style and theme settings only store their value in this
        /// stub, unlike the library, where they collapse the ribbon, show the orb and set its
        /// layout and colors.
        /// </summary>
        public bool Minimized { get; set; }
        public Image OrbImage { get; set; }
        public bool OrbVisible { get; set; }
        public Font RibbonTabFont { get; set; }
        public Padding TabsMargin { get; set; }
        public RibbonOrbStyle OrbStyle { get; set; }
        public RibbonTheme ThemeColor { get; set; }

        /// <summary>
        /// Tabs and quick access items are read once, when the control is created, so ones added
        /// later never show here, unlike the library, which redraws when its collections change.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            foreach (RibbonItem item in QuickAcessToolbar.Items)
            {
                tabStrip.Controls.Add(item.Show());
            }
            foreach (RibbonTab tab in Tabs)
            {
                RibbonTab shown = tab;
                Button header = new Button { AutoSize = true, FlatStyle = FlatStyle.Flat, Font = RibbonTabFont ?? Font };
                tab.Header = header;
                header.Text = tab.Text;
                header.Click += delegate { Select(shown); };
                tabStrip.Controls.Add(header);
            }
            if (Tabs.Count > 0)
            {
                Select(Tabs[0]);
            }
        }

        private void Select(RibbonTab tab)
        {
            selected = tab;
            body.Controls.Clear();
            foreach (RibbonPanel panel in tab.Panels)
            {
                GroupBox group = new GroupBox { Text = panel.Text, Enabled = panel.Enabled, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
                FlowLayoutPanel items = new FlowLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Location = group.DisplayRectangle.Location, WrapContents = false };
                foreach (RibbonItem item in panel.Items)
                {
                    items.Controls.Add(item.Show());
                }
                group.Controls.Add(items);
                body.Controls.Add(group);
            }
        }
    }

    public class RibbonTab
    {
        private string text;
        internal Button Header;
        public List<RibbonPanel> Panels { get; } = new List<RibbonPanel>();
        public string Text { get { return text; } set { text = value; if (Header != null) Header.Text = value; } }
    }

    public class RibbonPanel
    {
        public List<RibbonItem> Items { get; } = new List<RibbonItem>();
        public bool ButtonMoreEnabled { get; set; }
        public bool ButtonMoreVisible { get; set; }
        public string Text { get; set; }
        public bool Enabled { get; set; } = true;
    }

    public abstract class RibbonItem
    {
        public enum RibbonItemTextAlignment { Left, Center, Right }

        private string text;
        private bool enabled = true;
        private bool visible = true;
        internal Control Shown;

        // Shown with a word a line, as a ribbon's large buttons break their text.
        public string Text { get { return text; } set { text = value; if (Shown != null) Shown.Text = value?.Replace(' ', '\n'); } }
        public bool Enabled { get { return enabled; } set { enabled = value; if (Shown != null) Shown.Enabled = value; } }
        public bool Visible { get { return visible; } set { visible = value; if (Shown != null) Shown.Visible = value; } }
        public Image Image { get; set; }
        public Image SmallImage { get; set; }
        public RibbonElementSizeMode MaxSizeMode { get; set; }
        public RibbonElementSizeMode MinSizeMode { get; set; }
        public Size MinimumSize { get; set; }
        public string Value { get; set; }
        public RibbonItemTextAlignment TextAlignment { get; set; }

        internal abstract Control Create();

        internal Control Show()
        {
            Shown = Create();
            Text = text;
            Shown.Enabled = enabled;
            Shown.Visible = visible;
            return Shown;
        }
    }

    public class RibbonButton : RibbonItem
    {
        public List<RibbonItem> DropDownItems { get; } = new List<RibbonItem>();
        public event EventHandler Click;

        public void PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }

        internal override Control Create()
        {
            // SmallImage, the size modes and DropDownItems are ignored in this stub, while the
            // library draws a button by its size mode and opens its drop-down items as a menu.
            Button button = new Button { AutoSize = true, MinimumSize = MinimumSize, Image = Image, TextImageRelation = TextImageRelation.ImageAboveText };
            button.Click += delegate { PerformClick(); };
            return button;
        }
    }

    public class RibbonSeparator : RibbonItem
    {
        internal override Control Create()
        {
            return new Label { Width = 2, BorderStyle = BorderStyle.Fixed3D };
        }
    }
}
