/*
 * Builds a fixed-size 400 by 200 AWT window for the grabber. It holds a search field, a "Search &
 * Grab" button whose clicks go to this frame as its ActionListener, PDF and family checkboxes, and
 * two drop-downs that choose forward and backward citation depth from 0 to 9. Closing the window
 * ends the whole program through WindowCloser.
 */
using System;using java.io;using java.awt;using java.awt.@event;using java.lang;using javax.swing;
namespace PatentNet {
[com.ms.vjsharp.cor.JavaInterfaces("1;java/awt/event/ActionListener;")]
public partial class GooglePatentGrabberFrame:Frame,ActionListener {
    /// <summary>
    /// Calls System.exit(0) on window close, so closing this frame ends the program, not just the
    /// window.
    /// </summary>
    [com.ms.vjsharp.cor.InnerAttribute]
    [com.ms.vjsharp.cor.JavaFlags(32)]
    public class WindowCloser:WindowAdapter {
        public override void  windowClosing(WindowEvent windowevent) {
            java.lang.System.exit(0);
        }
    }
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public TextField searchField;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public Choice forwardDepthChoice;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public Choice backwardDepthChoice;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public JFileChooser filechooser;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public Checkbox pdfCheckbox;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public Checkbox familyCheckbox;
        public GooglePatentGrabberFrame():base("Google Patent Grabber") {
            setSize(400,200);
            // With no layout manager, each component needs explicit setBounds or it keeps zero
            // size and can't be seen.
            setLayout(null);
            addWindowListener(new GooglePatentGrabberFrame.WindowCloser());
            // The file chooser starts in the process's working directory, read from the user.dir
            // property.
            filechooser = new JFileChooser(new File(java.lang.System.getProperty("user.dir")));
            searchField = new TextField();
            searchField.setBounds(10, 30, 200, 20);
            add(searchField);
            Button button = new Button("Search & Grab");
            button.setBounds(250, 30, 100, 20);
            button.addActionListener(this);
            add(button);
            Label label = new Label("Recurrent Levels:");
            label.setBounds(10, 105, 100, 20);
            add(label);
            Label forwardLabel = new Label("Forward Citations (descendants):");
            forwardLabel.setBounds(10, 130, 200, 20);
            add(forwardLabel);
            forwardDepthChoice = new Choice();
            forwardDepthChoice.setBounds(210, 130, 50, 20);
            add(forwardDepthChoice);
            Label backwardLabel = new Label("Backward Citations (ancestors):");
            backwardLabel.setBounds(10, 155, 200, 20);
            add(backwardLabel);
            backwardDepthChoice = new Choice();
            backwardDepthChoice.setBounds(210, 155, 50, 20);
            add(backwardDepthChoice);
            pdfCheckbox = new Checkbox("PDF",false);
            pdfCheckbox.setBounds(10, 55, 200, 20);
            add(pdfCheckbox);
            familyCheckbox = new Checkbox("Family (esp@cenet)",false);
            familyCheckbox.setBounds(10, 80, 200, 20);
            add(familyCheckbox);
            // Items are the strings "0" to "9" in order, so a selected index equals the depth
            // value it shows.
            for (int i = 0;i<10;i++) {
                forwardDepthChoice.addItem(i.ToString());
                backwardDepthChoice.addItem(i.ToString());
            }
            // The fixed pixel bounds above fit only the 400 by 200 size, so resizing is turned
            // off.
            setResizable(false);
            setVisible(true);
        }
}
}
