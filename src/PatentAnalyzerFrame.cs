/*
 * Builds the fixed-size "Patent Analyzer" window: a 400 by 200 frame with absolute positioning, a
 * file chooser that opens in the working directory, and eight buttons whose action events all go
 * to this frame. The buttons sit in a grid with columns at x = 50, 135 and 220 and rows at y = 60,
 * 90, 120 and 150. Closing the window ends the whole process.
 */
using com.ms.vjsharp.cor;
namespace PatentNet
{
	[JavaInterfaces("1;java/awt/event/ActionListener;")]
	public partial class PatentAnalyzerFrame : java.awt.Frame, java.awt.@event.ActionListener
	{
		[JavaFlags(0)]
		public javax.swing.JFileChooser filechooser;
		public PatentAnalyzerFrame() : base("Patent Analyzer")
		{
			this.setSize(400, 200);
			// With no layout manager, each button shows only where its setBounds call places it.
			this.setLayout(null);
			this.addWindowListener(new PatentAnalyzerFrame.WindowCloser(this));
			// The chooser starts in the directory named by the user.dir system property.
			this.filechooser = new javax.swing.JFileChooser(new java.io.File(java.lang.System.getProperty("user.dir")));
			java.awt.Button PNbutton;
			PNbutton = new java.awt.Button("PN network");
			PNbutton.setBounds(220, 90, 75, 20);
			// Every button shares this frame as its listener.
			PNbutton.addActionListener(this);
			this.add(PNbutton);
			java.awt.Button INbutton;
			INbutton = new java.awt.Button("IN network");
			INbutton.setBounds(220, 120, 75, 20);
			INbutton.addActionListener(this);
			this.add(INbutton);
			java.awt.Button ANbutton;
			ANbutton = new java.awt.Button("AN network");
			ANbutton.setBounds(220, 150, 75, 20);
			ANbutton.addActionListener(this);
			this.add(ANbutton);
			java.awt.Button LAbutton;
			LAbutton = new java.awt.Button("List All");
			LAbutton.setBounds(50, 60, 75, 20);
			LAbutton.addActionListener(this);
			this.add(LAbutton);
			java.awt.Button ENbutton;
			ENbutton = new java.awt.Button("EndNote");
			ENbutton.setBounds(135, 60, 75, 20);
			ENbutton.addActionListener(this);
			this.add(ENbutton);
			java.awt.Button KWbutton;
			KWbutton = new java.awt.Button("Keywords");
			KWbutton.setBounds(50, 90, 75, 20);
			KWbutton.addActionListener(this);
			this.add(KWbutton);
			java.awt.Button FCbutton;
			FCbutton = new java.awt.Button("Sort by FC");
			FCbutton.setBounds(50, 120, 75, 20);
			FCbutton.addActionListener(this);
			this.add(FCbutton);
			java.awt.Button FAbutton;
			FAbutton = new java.awt.Button("Sort by Family");
			FAbutton.setBounds(50, 150, 75, 20);
			FAbutton.addActionListener(this);
			this.add(FAbutton);
			// Resizing is disabled, so the absolute button positions always fit the 400 by 200
			// frame.
			setResizable(false);
			this.setVisible(true);
		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public override object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		/// <summary>
		/// Window adapter whose windowClosing calls System.exit(0), ending the whole program and
		/// any other open windows.
		/// </summary>
		[InnerAttribute()]
		[JavaFlags(32)]
		public class WindowCloser : java.awt.@event.WindowAdapter
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private PatentAnalyzerFrame frame;
			
			public override void windowClosing(java.awt.@event.WindowEvent e)
			{
				java.lang.System.exit(0);
			}

			public WindowCloser(PatentAnalyzerFrame enclosingInstance)
			{
				this.frame = enclosingInstance;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public override object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
