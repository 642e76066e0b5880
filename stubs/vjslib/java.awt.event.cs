// Stand-in for the Visual J# class library, package java.awt.event: the listeners and events
// that the project uses. Events are delivered on the AWT event thread.
namespace java.awt.@event
{
    public interface ActionListener
    {
        void actionPerformed(ActionEvent e);
    }

    public interface WindowListener
    {
        void windowClosing(WindowEvent e);
    }

    public interface MouseListener
    {
        void mousePressed(MouseEvent e);

        void mouseReleased(MouseEvent e);
    }

    public interface MouseMotionListener
    {
        void mouseDragged(MouseEvent e);
    }

    public abstract class WindowAdapter : WindowListener
    {
        public virtual void windowClosing(WindowEvent e) { }

        public new virtual object MemberwiseClone() { return base.MemberwiseClone(); }
    }

    public class AWTEvent
    {
        private readonly object source;

        public AWTEvent(object source) { this.source = source; }

        public object getSource() { return source; }
    }

    public class ActionEvent : AWTEvent
    {
        private readonly string command;

        public ActionEvent(object source, string command) : base(source) { this.command = command; }

        public string getActionCommand() { return command; }
    }

    public class WindowEvent : AWTEvent
    {
        public WindowEvent(Window source) : base(source) { }
    }

    public class MouseEvent : AWTEvent
    {
        private readonly int x, y;

        public MouseEvent(Component source, int x, int y) : base(source) { this.x = x; this.y = y; }

        public int getX() { return x; }

        public int getY() { return y; }

        /// <summary>Each event has one receiver here, so there is nothing more to stop.</summary>
        public void consume() { }
    }
}
