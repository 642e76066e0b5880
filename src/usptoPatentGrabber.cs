/*
 * Walks a date range one day at a time, gathers result-link texts from the USPTO full-text search
 * for each day, and saves them to a per-day file under dir/year/month. grabDayByDay drives the
 * loop and calls parsePNs, which pages through results with queryDate. nextDate mutates min_date,
 * so a finished run leaves it past max_date.
 */
using System;
using System.Net;

namespace PatentNet
{
	public class usptoPatentGrabber : PatentGrabber
	{
		public java.io.File dir;
		public java.util.Date min_date;
		public java.util.Date max_date;
		
		public virtual void nextDate()
		{
			int year = min_date.getYear();
			int month = min_date.getMonth();
			int day = min_date.getDate();
			// The year and month are passed back unchanged, and day + 1 relies on java.util.Date
			// normalizing an overflowed day, so January 31 rolls to February 1.
			min_date = new java.util.Date(year, month, day + 1);
		}

		public virtual void grabDayByDay()
		{
			while (max_date.getTime() - min_date.getTime() >= 0)
			{
				int year = min_date.getYear() + 1900;
				// getYear and getMonth follow java.util.Date, where the year counts from 1900 and the
				// month from zero; the additions give calendar values for folder and file names.
				int month = min_date.getMonth() + 1;
				int day = min_date.getDate();
				java.io.File year_dir = new java.io.File(dir, year.ToString());
				if (!year_dir.exists())
                    year_dir.mkdir();
				year_dir = new java.io.File(year_dir, StringUtils.to2(month));
				if (!year_dir.exists())
                    year_dir.mkdir();
				string date = year + StringUtils.to2(month) + StringUtils.to2(day);
				java.io.File p = new java.io.File(year_dir, date + ".txt");
				// A day whose file already exists is skipped, so a rerun only fills in missing
				// days. Days with no results leave no file and are queried again on the next run.
				if (!p.exists())
				{
					string[] pns = parsePNs(date);
					if (pns.Length > 0)
					{
                        new FileWrapper(p).save(pns);
					}
				}
				nextDate();
			}
		}

		public usptoPatentGrabber(java.io.File dir, java.util.Date min_date, java.util.Date max_date)
		{
			this.min_date = min_date;
			this.max_date = max_date;
			this.dir = dir;
		}

		public virtual string[] parsePNs(string date)
		{
			System.Collections.Generic.List<string> allpns = new System.Collections.Generic.List<string>();
			int nextlist = 1;

			// Pages are requested with an increasing nextlist until a null response, the error
			// page or the no-match message ends the loop.
			for (; ;)
			{
				string s = queryDate(date, nextlist);
				if (s == null)
				{
					break;
				}
				if ((s.IndexOf("Error #2000")) > -1)
				{
					break;
				}
				if ((s.IndexOf("No patents have matched your query") > -1))
				{
					break;
				}
                // parse the string for the PNs
				int start;
				// Each match cuts s down to the link's text, so the next search finds the
				// following link; only texts ending in a digit are kept.
				while ((start = s.IndexOf("<A  HREF=/netacgi/nph-Parser?")) > -1)
				{
					s = s.Substring(start);
					int gt = s.IndexOf(">");
					s = s.Substring(gt + 1);
					int lt = s.IndexOf("<");
					string pn = s.Substring(0, lt).Trim();
					if (Char.IsDigit(pn[pn.Length - 1]))
						allpns.Add(pn);
				}

				nextlist++;
			}
			return allpns.ToArray();
		}

		public virtual string queryDate(string date, int nextlist)
		{
            // l=50 asks for 50 hits per page, and the same date fills the OS, RS, Query and Srch1
            // parameters. NextList plus the page number selects which page is returned.
            string prefix = @"http://patft.uspto.gov/netacgi/nph-Parser?Sect1=PTO2&Sect2=HITOFF&u=%2Fnetahtml%2FPTO%2Fsearch-adv.htm&r=0&f=S&l=50&d=PALL&OS=isd%2F";            
			string s = prefix + date;
			s = s + "&RS=ISD%2F";
			s = s + date;
			s = s + "&Query=isd%2F";
			s = s + date;
			s = s + "&Srch1=";
			s = s + date;
			s = s + ".PD.&NextList";
			s = s + nextlist;
			s = s + "=Next+50+Hits";
			return getResponseString(s);
		}

		public override void initCookie()
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://patft.uspto.gov");
			request.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows 2000)";

			HttpWebResponse response = (HttpWebResponse)request.GetResponse();

			// Without a Set-Cookie header, cookie keeps its previous value.
			if (response.Headers["Set-Cookie"] != null)
				cookie = response.Headers["Set-Cookie"];
			response.Close();
		}
	}
}
