/*
 * Results go one of two ways: the list, EndNote, keyword, forward-citation and family commands
 * each open a TextAreaFrame titled with the command, while the three network commands call the
 * analyzer's generators and open no window here.
 */
namespace PatentNet
{
	public partial class PatentAnalyzerFrame
	{
		/// <summary>
		/// Asks for a folder of saved pages, loads it, and runs the job that the button's label
		/// names. Cancel does nothing.
		/// </summary>
		public virtual void actionPerformed(java.awt.@event.ActionEvent e)
		{
			this.filechooser.setFileSelectionMode(javax.swing.JFileChooser.DIRECTORIES_ONLY);
			if (this.filechooser.showOpenDialog(this) != javax.swing.JFileChooser.APPROVE_OPTION)
				return;
			PatentAnalyzer analyzer;
			// A new PatentAnalyzer is built from the chosen folder on every click, and no analyzer
			// is kept between commands.
			analyzer = new PatentAnalyzer(this.filechooser.getSelectedFile());
			string command;
			command = e.getActionCommand();
			// The tests are not chained with else, so an unknown command builds the analyzer and
			// then does nothing more.
			if (command.Equals("List All"))
				new TextAreaFrame(command, analyzer.ToString());
			if (command.Equals("EndNote"))
				new TextAreaFrame(command, analyzer.toEndNote());
			if (command.Equals("Keywords"))
				new TextAreaFrame(command, analyzer.sortKeywords());
			if (command.Equals("Sort by FC"))
				new TextAreaFrame(command, analyzer.sortReferencedBy() + "average\t" + analyzer.averageReferencedBy()
					+ "\ndeviation\t" + analyzer.deviationReferencedBy() + "\n");
			if (command.Equals("Sort by Family"))
				new TextAreaFrame(command, analyzer.sortFamily());
			if (command.Equals("PN network"))
				analyzer.genCitationsNetworkPN();
			if (command.Equals("IN network"))
				analyzer.genCitationsNetworkIN();
			if (command.Equals("AN network"))
				analyzer.genCitationsNetworkAN();
		}
	}
}
