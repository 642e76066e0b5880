using System;using java.awt.@event;using java.lang;using javax.swing;
namespace PatentNet {
public partial class GooglePatentGrabberFrame {
        /// <summary>
        /// "Search & Grab": asks for the folder, then grabs on a thread of its own so the window
        /// stays responsive. Cancel does nothing.
        /// </summary>
        public virtual void  actionPerformed(ActionEvent actionevent) {
            filechooser.setFileSelectionMode(JFileChooser.DIRECTORIES_ONLY);
            if (filechooser.showOpenDialog(this)==JFileChooser.APPROVE_OPTION) {
                try {
                    GooglePatentGrabber grabber = new GooglePatentGrabber(searchField.getText(),filechooser.getSelectedFile(),forwardDepthChoice.getSelectedIndex(),backwardDepthChoice.getSelectedIndex(),pdfCheckbox.getState(),familyCheckbox.getState());
                    new java.lang.Thread(grabber).start();
                }
                catch (System.Exception exception) {
                    java.lang.System.@out.println(exception.Message);
                }
            }
        }
}
}
