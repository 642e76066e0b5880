/*
 * Shows a block of text in its own 640 by 480 window, with the TextArea filling the BorderLayout
 * centre. The frame is its own window listener, and closing hides and disposes only this window,
 * leaving the rest of the program running.
 */
using com.ms.vjsharp.cor;
namespace PatentNet
{
	[JavaInterfaces("1;java/awt/event/WindowListener;")]
	public class TextAreaFrame : java.awt.Frame, java.awt.@event.WindowListener
	{
		[JavaFlags(0)]
		public java.awt.TextArea textarea;
		
		public virtual void windowActivated(java.awt.@event.WindowEvent e)
		{
		}
		
		public virtual void windowDeactivated(java.awt.@event.WindowEvent e)
		{
		}
		
		public virtual void windowClosed(java.awt.@event.WindowEvent e)
		{
		}
		
		/// <summary>
		/// Hides and then disposes this window only.
		/// </summary>
		public virtual void windowClosing(java.awt.@event.WindowEvent e)
		{
			this.setVisible(false);
			this.dispose();
		}
		
		public virtual void windowIconified(java.awt.@event.WindowEvent e)
		{
		}
		
		public virtual void windowDeiconified(java.awt.@event.WindowEvent e)
		{
		}
		
		public virtual void windowOpened(java.awt.@event.WindowEvent e)
		{
		}
		
		public TextAreaFrame(string title, string text) : base(title)
		{
			this.setLayout(new java.awt.BorderLayout());
			this.setSize(640, 480);
			this.addWindowListener(this);
			this.textarea = new java.awt.TextArea(text);
			this.add(this.textarea);
			this.setVisible(true);
		}
		
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
