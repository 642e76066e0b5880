/*
 * Wraps a GraphPanel in a 640 by 480 AWT window with a "Dynamics" menu of six items. The
 * constructor adds the panel in the center, shows the window and then calls panel.start(). Closing
 * the window calls panel.stop() before hiding and disposing it, so the panel's work ends with its
 * window and the program keeps running. Each menu click toggles one boolean force flag on the
 * panel through actionPerformed.
 */
using System;using java.awt;using java.awt.@event;using java.lang;using java.util;
namespace PatentNet {
[com.ms.vjsharp.cor.JavaInterfaces("2;java/awt/event/ActionListener;java/awt/event/WindowListener;")]
public class GraphFrame:Frame,ActionListener,WindowListener {
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public GraphPanel panel;
        public virtual void  windowActivated(WindowEvent windowevent) {
        }
        public virtual void  windowDeactivated(WindowEvent windowevent) {
        }
        public virtual void  windowClosed(WindowEvent windowevent) {
        }
        public virtual void  windowClosing(WindowEvent windowevent) {
            // Stops the panel before dispose so its work doesn't go on after the window is gone.
            panel.stop();
            setVisible(false);
            dispose();
        }
        public virtual void  windowIconified(WindowEvent windowevent) {
        }
        public virtual void  windowDeiconified(WindowEvent windowevent) {
        }
        public virtual void  windowOpened(WindowEvent windowevent) {
        }
        public GraphFrame(string title,GraphPanel panel):base(title) {
            setLayout(new BorderLayout());
            setSize(640, 480);
            // The frame is its own window listener; of the WindowListener methods, only
            // windowClosing does anything.
            addWindowListener(this);
            MenuBar menubar = new MenuBar();
            Menu menu = new Menu("Dynamics");
            MenuItem menuitem = new MenuItem("Relax");
            menuitem.addActionListener(this);
            menu.add(menuitem);
            menuitem = new MenuItem("Wall");
            menuitem.addActionListener(this);
            menu.add(menuitem);
            menuitem = new MenuItem("Center");
            menuitem.addActionListener(this);
            menu.add(menuitem);
            menuitem = new MenuItem("Spring");
            menuitem.addActionListener(this);
            menu.add(menuitem);
            menuitem = new MenuItem("Repulsion");
            menuitem.addActionListener(this);
            menu.add(menuitem);
            menuitem = new MenuItem("Gravity");
            menuitem.addActionListener(this);
            menu.add(menuitem);
            menubar.add(menu);
            setMenuBar(menubar);
            // The panel field is set before start is called, so windowClosing and actionPerformed
            // find it filled in.
            this.panel = panel;
            add("Center",panel);
            setVisible(true);
            panel.start();
        }
        public virtual void  actionPerformed(ActionEvent actionevent) {
            // Each menu click switches one force on or off.
            MenuItem menuitem = (MenuItem) actionevent.getSource();
            // Labels are compared exactly, so a menu item renamed in the constructor must be
            // renamed here too, or its click does nothing.
            if (menuitem.getLabel().Equals("Relax"))
                panel.relaxing = !panel.relaxing;
            if (menuitem.getLabel().Equals("Wall"))
                panel.wall = !panel.wall;
            if (menuitem.getLabel().Equals("Center"))
                panel.force_center = !panel.force_center;
            if (menuitem.getLabel().Equals("Spring"))
                panel.spring = !panel.spring;
            if (menuitem.getLabel().Equals("Repulsion"))
                panel.repulsion = !panel.repulsion;
            if (menuitem.getLabel().Equals("Gravity"))
                panel.gravity = !panel.gravity;
        }
}
}
