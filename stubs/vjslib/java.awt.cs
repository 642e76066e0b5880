// Stand-in for the Visual J# class library, package java.awt: only the members that the project
// calls, over System.Windows.Forms and System.Drawing.
using System;
using System.Collections.Generic;
using System.Threading;
using java.awt.@event;
using SD = System.Drawing;
using SWF = System.Windows.Forms;

namespace java.awt
{
    /// <summary>The AWT event thread: one thread runs every window, and calls from other threads
    /// are handed to it. As in Java, it keeps the program alive while a window is shown.</summary>
    internal static class EventQueue
    {
        private static readonly object gate = new object();
        private static Thread thread;
        private static SWF.Control marshal;
        private static int windows;

        private static void ensure()
        {
            lock (gate)
            {
                if (thread != null) return;
                var ready = new ManualResetEvent(false);
                thread = new Thread(() =>
                {
                    marshal = new SWF.Control();
                    marshal.CreateControl();
                    ready.Set();
                    SWF.Application.Run();
                });
                thread.Name = "AWT-EventQueue-0";
                thread.IsBackground = true;
                thread.Start();
                ready.WaitOne();
            }
        }

        internal static T call<T>(Func<T> f)
        {
            ensure();
            return Thread.CurrentThread == thread ? f() : (T)marshal.Invoke(f);
        }

        internal static void run(Action a) { call(() => { a(); return 0; }); }

        /// <summary>Runs a on the event thread later; never waits.</summary>
        internal static void post(Action a)
        {
            ensure();
            marshal.BeginInvoke(a);
        }

        internal static void windowShown(int change)
        {
            lock (gate)
            {
                windows += change;
                thread.IsBackground = windows == 0;
            }
        }
    }

    public class Dimension
    {
        public int width;
        public int height;

        public Dimension(int width, int height) { this.width = width; this.height = height; }
    }

    public class Color
    {
        public static readonly Color black = new Color(0, 0, 0);
        public static readonly Color blue = new Color(0, 0, 255);
        public static readonly Color pink = new Color(255, 175, 175);
        public static readonly Color red = new Color(255, 0, 0);
        internal readonly SD.Color color;

        public Color(int r, int g, int b) { color = SD.Color.FromArgb(r, g, b); }

        internal Color(SD.Color color) { this.color = color; }
    }

    public class Font
    {
        internal readonly SD.Font font;

        internal Font(SD.Font font) { this.font = font; }
    }

    public class Polygon
    {
        internal readonly SD.Point[] points;

        public Polygon(int[] xpoints, int[] ypoints, int npoints)
        {
            points = new SD.Point[npoints];
            for (int i = 0; i < npoints; i++) points[i] = new SD.Point(xpoints[i], ypoints[i]);
        }
    }

    public class FontMetrics
    {
        private readonly SD.Font font;
        private readonly SD.Graphics graphics;

        internal FontMetrics(SD.Font font, SD.Graphics graphics) { this.font = font; this.graphics = graphics; }

        public int stringWidth(string str)
        {
            return (int)Math.Ceiling(graphics.MeasureString(str, font, SD.PointF.Empty, SD.StringFormat.GenericTypographic).Width);
        }

        public int getHeight() { return (int)Math.Ceiling(font.GetHeight(graphics)); }

        /// <summary>From the baseline to the top of the letters.</summary>
        public int getAscent()
        {
            SD.FontFamily family = font.FontFamily;
            return (int)Math.Ceiling(font.GetHeight(graphics) * family.GetCellAscent(font.Style) / family.GetLineSpacing(font.Style));
        }
    }

    public class Graphics
    {
        private readonly SD.Graphics graphics;
        private SD.Color color = SD.Color.Black;
        private SD.Font font = SD.SystemFonts.DefaultFont;

        internal Graphics(SD.Graphics graphics) { this.graphics = graphics; }

        public void setColor(Color c) { color = c.color; }

        public void setFont(Font f) { font = f.font; }

        public FontMetrics getFontMetrics() { return new FontMetrics(font, graphics); }

        public void fillRect(int x, int y, int width, int height)
        {
            using (var brush = new SD.SolidBrush(color)) graphics.FillRectangle(brush, x, y, width, height);
        }

        /// <summary>Outlines width+1 by height+1 pixels, as Java does.</summary>
        public void drawRect(int x, int y, int width, int height)
        {
            using (var pen = new SD.Pen(color)) graphics.DrawRectangle(pen, x, y, width, height);
        }

        public void drawLine(int x1, int y1, int x2, int y2)
        {
            using (var pen = new SD.Pen(color)) graphics.DrawLine(pen, x1, y1, x2, y2);
        }

        /// <summary>y is the baseline of the text.</summary>
        public void drawString(string str, int x, int y)
        {
            using (var brush = new SD.SolidBrush(color))
                graphics.DrawString(str, font, brush, x, y - getFontMetrics().getAscent(), SD.StringFormat.GenericTypographic);
        }

        public void fillPolygon(Polygon p)
        {
            using (var brush = new SD.SolidBrush(color)) graphics.FillPolygon(brush, p.points);
        }

        public bool drawImage(Image img, int x, int y, object observer)
        {
            graphics.DrawImageUnscaled(img.bitmap, x, y);
            return true;
        }

        public void dispose() { graphics.Dispose(); }
    }

    public class Image
    {
        internal readonly SD.Bitmap bitmap;

        /// <summary>
        /// Width or height below 1 still gives a 1 by 1 bitmap.
        /// </summary>
        internal Image(int width, int height) { bitmap = new SD.Bitmap(Math.Max(width, 1), Math.Max(height, 1)); }

        public Graphics getGraphics() { return new Graphics(SD.Graphics.FromImage(bitmap)); }
    }

    public class Component
    {
        internal readonly SWF.Control control;
        private readonly List<MouseMotionListener> motionListeners = new List<MouseMotionListener>();
        private volatile int width, height;
        private int repaints;

        internal Component(Func<SWF.Control> create)
        {
            control = EventQueue.call(() =>
            {
                SWF.Control c = create();
                c.SizeChanged += (s, e) => { width = c.Width; height = c.Height; };
                width = c.Width;
                height = c.Height;
                return c;
            });
        }

        public void setBounds(int x, int y, int width, int height) { EventQueue.run(() => control.SetBounds(x, y, width, height)); }

        public void setSize(int width, int height) { EventQueue.run(() => control.Size = new SD.Size(width, height)); }

        /// <summary>Callable from any thread; it never waits for the event thread.</summary>
        public Dimension getSize() { return new Dimension(width, height); }

        public Font getFont() { return EventQueue.call(() => new Font(control.Font)); }

        public Color getBackground() { return EventQueue.call(() => new Color(control.BackColor)); }

        /// <summary>
        /// This always gives an image, even for a component that is not yet shown; AWT's
        /// createImage gives null while the component is not displayable.
        /// </summary>
        public Image createImage(int width, int height) { return new Image(width, height); }

        /// <summary>Asks for update() on the event thread; callable from any thread.</summary>
        public void repaint()
        {
            if (Interlocked.Exchange(ref repaints, 1) == 0)
                EventQueue.post(() => { repaints = 0; control.Invalidate(); });
        }

        public void addMouseListener(MouseListener l)
        {
            EventQueue.run(() =>
            {
                // Only mousePressed and mouseReleased are ever called here; AWT would also report
                // clicks, entering and exiting.
                control.MouseDown += (s, e) => l.mousePressed(new MouseEvent(this, e.X, e.Y));
                control.MouseUp += (s, e) => l.mouseReleased(new MouseEvent(this, e.X, e.Y));
                control.MouseMove += (s, e) =>
                {
                    // Motion listeners hear only drags, and moves with no button held are dropped,
                    // where AWT would call mouseMoved.
                    if (e.Button == SWF.MouseButtons.None) return;
                    foreach (MouseMotionListener m in motionListeners.ToArray()) m.mouseDragged(new MouseEvent(this, e.X, e.Y));
                };
            });
        }

        /// <summary>Like Java, a listener added twice is called twice until removed twice.</summary>
        public void addMouseMotionListener(MouseMotionListener l) { EventQueue.run(() => motionListeners.Add(l)); }

        public void removeMouseMotionListener(MouseMotionListener l) { EventQueue.run(() => motionListeners.Remove(l)); }

        public new virtual object MemberwiseClone() { return base.MemberwiseClone(); }
    }

    public interface LayoutManager { }

    /// <summary>Only its centre is used: the child added fills the container.</summary>
    public class BorderLayout : LayoutManager { }

    public class Container : Component
    {
        /// <summary>
        /// Every container starts with no layout, so children keep the bounds set on them until
        /// setLayout is called; in AWT a Frame starts with a BorderLayout and a Panel with a
        /// FlowLayout.
        /// </summary>
        private LayoutManager layout;

        internal Container(Func<SWF.Control> create) : base(create) { }

        /// <summary>With no layout, children keep the bounds they are given.</summary>
        public void setLayout(LayoutManager mgr) { layout = mgr; }

        public Component add(Component comp)
        {
            EventQueue.run(() =>
            {
                // Only BorderLayout changes anything, and every child goes to the centre; AWT
                // would lay the children out by any other manager too.
                if (layout is BorderLayout) comp.control.Dock = SWF.DockStyle.Fill;
                control.Controls.Add(comp.control);
                comp.control.BringToFront();
            });
            return comp;
        }

        /// <summary>Under BorderLayout the name is its region, "Center".</summary>
        public Component add(string name, Component comp) { return add(comp); }
    }

    public class Panel : Container
    {
        public Panel() : base(() => new PanelControl()) { ((PanelControl)control).owner = this; }

        /// <summary>Paints the whole panel; callers override it.</summary>
        public virtual void update(Graphics g)
        {
            // Unlike AWT, where update clears the background and then calls paint, this stub has
            // no paint and only fills the background, so a subclass must override update to draw
            // anything.
            g.setColor(getBackground());
            g.fillRect(0, 0, getSize().width, getSize().height);
        }

        private class PanelControl : SWF.Control
        {
            internal Panel owner;

            internal PanelControl()
            {
                SetStyle(SWF.ControlStyles.UserPaint | SWF.ControlStyles.AllPaintingInWmPaint | SWF.ControlStyles.Opaque, true);
            }

            protected override void OnPaint(SWF.PaintEventArgs e)
            {
                if (owner != null) owner.update(new Graphics(e.Graphics));
            }
        }
    }

    public class Window : Container
    {
        private readonly List<WindowListener> listeners = new List<WindowListener>();
        private bool shown;

        internal Window(Func<SWF.Control> create) : base(create)
        {
            var form = (SWF.Form)control;
            form.FormClosing += (s, e) =>
            {
                if (e.CloseReason != SWF.CloseReason.UserClosing) return;
                e.Cancel = true;
                foreach (WindowListener l in listeners.ToArray()) l.windowClosing(new WindowEvent(this));
            };
            form.Disposed += (s, e) => { if (shown) EventQueue.windowShown(-1); };
        }

        public void addWindowListener(WindowListener l) { EventQueue.run(() => listeners.Add(l)); }

        public void setVisible(bool b)
        {
            EventQueue.run(() =>
            {
                if (b && !shown) EventQueue.windowShown(1);
                shown |= b;
                control.Visible = b;
                if (b) ((SWF.Form)control).Activate();
            });
        }

        /// <summary>Closes the window for good.</summary>
        public void dispose() { EventQueue.post(() => control.Dispose()); }
    }

    public class Frame : Window
    {
        private static readonly List<Frame> frames = new List<Frame>();

        public Frame(string title) : base(() => new SWF.Form { Text = title })
        {
            lock (frames) frames.Add(this);
        }

        /// <summary>Every frame that the program has made.</summary>
        public static Frame[] getFrames()
        {
            lock (frames) return frames.ToArray();
        }

        public string getTitle() { return EventQueue.call(() => control.Text); }

        public void setMenuBar(MenuBar mb) { EventQueue.run(() => ((SWF.Form)control).Menu = mb.menu); }

        public void setResizable(bool resizable)
        {
            EventQueue.run(() =>
            {
                var form = (SWF.Form)control;
                form.FormBorderStyle = resizable ? SWF.FormBorderStyle.Sizable : SWF.FormBorderStyle.FixedSingle;
                form.MaximizeBox = resizable;
            });
        }
    }

    public class Button : Component
    {
        public Button(string label) : base(() => new ButtonControl { label = label }) { }

        public void addActionListener(ActionListener l)
        {
            EventQueue.run(() => control.Click += (s, e) => l.actionPerformed(new ActionEvent(this, ((ButtonControl)control).label)));
        }

        /// <summary>Draws its label as it is, '&amp;' included, on one line clipped to the
        /// button, as AWT does; Mono's own button drops a label that does not fit.</summary>
        private class ButtonControl : SWF.Button
        {
            internal string label;

            protected override void OnPaint(SWF.PaintEventArgs e)
            {
                base.OnPaint(e);
                SWF.TextRenderer.DrawText(e.Graphics, label, Font, ClientRectangle, ForeColor, SWF.TextFormatFlags.HorizontalCenter
                    | SWF.TextFormatFlags.VerticalCenter | SWF.TextFormatFlags.SingleLine | SWF.TextFormatFlags.NoPrefix);
            }
        }
    }

    public class Label : Component
    {
        public Label(string text) : base(() => new SWF.Label { Text = text, UseMnemonic = false }) { }
    }

    public class Checkbox : Component
    {
        public Checkbox(string label, bool state) : base(() => new SWF.CheckBox { Text = label, Checked = state, UseMnemonic = false }) { }

        public bool getState() { return EventQueue.call(() => ((SWF.CheckBox)control).Checked); }

        public void setState(bool state) { EventQueue.run(() => ((SWF.CheckBox)control).Checked = state); }
    }

    public class Choice : Component
    {
        public Choice() : base(() => new SWF.ComboBox { DropDownStyle = SWF.ComboBoxStyle.DropDownList }) { }

        /// <summary>The first item added is selected.</summary>
        public void addItem(string item)
        {
            EventQueue.run(() =>
            {
                var box = (SWF.ComboBox)control;
                box.Items.Add(item);
                if (box.SelectedIndex < 0) box.SelectedIndex = 0;
            });
        }

        public int getSelectedIndex() { return EventQueue.call(() => ((SWF.ComboBox)control).SelectedIndex); }

        public void select(int pos) { EventQueue.run(() => ((SWF.ComboBox)control).SelectedIndex = pos); }
    }

    public class TextComponent : Component
    {
        internal TextComponent(Func<SWF.Control> create) : base(create) { }

        public string getText() { return EventQueue.call(() => control.Text.Replace("\r\n", "\n")); }

        public void setText(string t) { EventQueue.run(() => control.Text = t.Replace("\n", "\r\n")); }
    }

    public class TextField : TextComponent
    {
        public TextField() : base(() => new SWF.TextBox()) { }
    }

    public class TextArea : TextComponent
    {
        public TextArea(string text)
            : base(() => new SWF.TextBox { Multiline = true, ScrollBars = SWF.ScrollBars.Both, WordWrap = false, MaxLength = 0, Text = text.Replace("\n", "\r\n"),
                SelectionStart = 0, SelectionLength = 0 })
        {
        }
    }

    public class MenuBar
    {
        internal readonly SWF.MainMenu menu = new SWF.MainMenu();

        public void add(Menu m) { menu.MenuItems.Add(m.item); }
    }

    public class MenuItem
    {
        internal readonly SWF.MenuItem item;

        public MenuItem(string label) { item = new SWF.MenuItem(label); }

        public string getLabel() { return item.Text; }

        public void addActionListener(ActionListener l)
        {
            item.Click += (s, e) => l.actionPerformed(new ActionEvent(this, item.Text));
        }
    }

    public class Menu : MenuItem
    {
        public Menu(string label) : base(label) { }

        public void add(MenuItem mi) { item.MenuItems.Add(mi.item); }
    }
}
