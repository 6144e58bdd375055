using System;
using System.Collections.Generic;

namespace TeamWork.Core
{
	/// <summary>
	/// Provides access to stats for a given Page of a web site.
	/// </summary>
	public class PageStats
	{
		/// <summary>
		/// Initializes a newly created PageStats object, with no statistics collected yet.
		/// </summary>
		/// <param name="path">The path to the Page that this stats object is to collect information for.</param>
		public PageStats( string path )
		{
			init( path );
		}
		/// <summary>
		/// Initializes a PageStats object to prepare it for collecting statistics.
		/// </summary>
		private void init( string path )
		{
			_initialized = DateTime.Now;
			_pagePath = path;
			// There are 16 bins: one per threshold in PageHit, plus bin 15 for anything over 600
			// seconds.
			binSeconds = new int[16];
		}
		/// <summary>
		/// The distribution of server response times.
		/// </summary>
		public int[] Distribution
		{
			// This returns the internal array itself, so callers see later updates and can alter
			// the counts.
			get { return binSeconds; }
		}
		/// <summary>
		/// Accepts a PageHit, with a record of the number of seconds the response took.
		/// </summary>
		/// <param name="seconds">The number of seconds the page took to render, or the seconds until the error occurred.</param>
		/// <param name="isError">A flag indicating the hit was err or.</param>
		public void PageHit( double seconds, bool isError )
		{
			_lastHit = DateTime.Now;
			if( isError )
			{
				// An error is also counted as a hit, and its seconds go into the total, the
				// maximum and the bins.
				errors++;
			}
			hits++;
			totalSeconds += seconds;
			// maxSeconds starts at 0, so zero or negative durations never raise it.
			if( seconds > maxSeconds ) maxSeconds = seconds;
			// Each upper bound is inclusive: 0.01 goes to bin 0, 0.015 to bin 1 and 700 to bin 15.
			// Negative values land in bin 0. NaN fails every comparison and lands in bin 15, and
			// it also makes totalSeconds NaN.
			if( seconds <= .01 ) binSeconds[0]++;
			else if( seconds <= .02 ) binSeconds[1]++;
			else if( seconds <= .05 ) binSeconds[2]++;
			else if( seconds <= .10 ) binSeconds[3]++;
			else if( seconds <= .20 ) binSeconds[4]++;
			else if( seconds <= .50 ) binSeconds[5]++;
			else if( seconds <= 1f ) binSeconds[6]++;
			else if( seconds <= 2f ) binSeconds[7]++;
			else if( seconds <= 5f ) binSeconds[8]++;
			else if( seconds <= 10f ) binSeconds[9]++;
			else if( seconds <= 20f ) binSeconds[10]++;
			else if( seconds <= 60f ) binSeconds[11]++;
			else if( seconds <= 120f ) binSeconds[12]++;
			else if( seconds <= 300f ) binSeconds[13]++;
			else if( seconds <= 600f ) binSeconds[14]++;
			else binSeconds[15]++;
		}
		/// <summary>
		/// The count of errors that have occurred
		/// </summary>
		public int ErrorCount
		{
			get { return errors; }
		}
		/// <summary>
		/// The count of hits that have occurred
		/// </summary>
		public int HitCount
		{
			get { return hits; }
		}
		/// <summary>
		/// The total number of seconds accounted from all hits that have occurred.
		/// </summary>
		public double TotalSeconds
		{
			get { return totalSeconds; }
		}
		/// <summary>
		/// The average number of seconds per hit
		/// </summary>
		public double AverageSeconds
		{
			get
			{
				// With no hits this returns 0 instead of dividing by zero.
				if( hits == 0 ) { return 0d; }
				else return totalSeconds / Convert.ToDouble( hits );
			}
		}
		/// <summary>
		/// The number of seconds that the longest hit took
		/// </summary>
		public double MaxSeconds
		{
			get
			{
				return maxSeconds;
			}
		}
		/// <summary>
		/// The date and time of the last hit.
		/// </summary>
		public DateTime LastHit
		{
			get { return _lastHit; }
		}
		/// <summary>
		/// The date and time that the stats for this page were initialized.
		/// </summary>
		public DateTime Initialized
		{
			get { return _initialized; }
		}
		/// <summary>
		/// The Path of this page
		/// </summary>
		public string PagePath
		{
			get { return _pagePath; }
		}
		/// <summary>
		/// Returns the path of this page
		/// </summary>
		/// <returns>The page path</returns>
		public override string ToString()
		{
			return _pagePath;
		}
		/// <summary>
		/// The path to this page.
		/// </summary>
		private string _pagePath = "";
		/// <summary>
		/// The number of seconds that have been accumulated over all the hits
		/// </summary>
		private double totalSeconds = 0d;
		/// <summary>
		/// The number of hits on this page.
		/// </summary>
		private int hits = 0;
		/// <summary>
		/// The number of hits that resulted in an error.
		/// </summary>
		private int errors = 0;
		/// <summary>
		/// The make number of seconds that a hit took for this page
		/// </summary>
		private double maxSeconds = 0d;
		/// <summary>
		/// The date and time of the last hit on this page
		/// </summary>
		DateTime _lastHit;
		/// <summary>
		/// The date and time that this page's stats were initialized.
		/// </summary>
		DateTime _initialized;
		/// <summary>
		/// A binned distribution of hits based upon how many seconds they took.
		/// </summary>
		private int[] binSeconds;
	}
	/// <summary>
	/// Provides access to a collection of PageStats objects
	/// collected over the life of a WebApplication.
	/// </summary>
	public class PageStatsCollection
	{
		/// <param name="serverIP">The IP Address of the server that is collecting stats,
		/// available through Request.ServerVariables["SERVER_ADDR"]</param>
		/// <param name="serverName">The NetBios name of the server, available through
		/// Request.ServerVariables["SERVER_NAME"]</param>
		/// <param name="AppPath">The IIS Metabase Web Site path to the current application.
		/// i.e. /LM/W3SVC/1/ROOT/QUAVITOWeb, obtained from Request.ServerVariables["APPL_MD_PATH"]</param>
		public PageStatsCollection( string serverIP, string serverName, string AppPath )
		{
			_serverIP = serverIP;
			_serverName = serverName;
			_appPath = AppPath;
			stats = new Dictionary<string, PageStats>();
			started = DateTime.Now;
		}
		/// <summary>
		/// The dateTime that the stats had their start counter initiated.
		/// </summary>
		public DateTime StartDateTime
		{
			get { return started; }
		}
		/// <summary>
		/// The IP address for the server that these stats are collected on.
		/// </summary>
		public string ServerIP
		{
			get { return _serverIP; }
		}
		/// <summary>
		/// The name of the server that these stats were collected from
		/// </summary>
		public string ServerName
		{
			get { return _serverName; }
		}
		/// <summary>
		/// The AppPath as provided when this object is constructed.
		/// </summary>
		public string AppPath
		{
			get { return _appPath; }
		}
		/// <summary>
		/// Alert this object that a page has completed on the web site.
		/// </summary>
		/// <param name="seconds">The number of seconds the hit took to render the page.</param>
		/// <param name="isError">A flag indicating if this page hit resulted in an error.</param>
		/// <param name="path">The path to the page that this hit represnets
		/// </param>
		public void PageHit( double seconds, bool isError, string path )
		{
			// The test, the Add and the read all run under the lock, so two threads that both
			// miss the key cannot both call Add, which would throw on the duplicate key.
			PageStats ps;
			lock( stats )
			{
				if( !stats.ContainsKey( path ) )
				{
					stats.Add( path, new PageStats( path ) );
				}
				ps = stats[path];
			}
			// Locking the PageStats instance makes one page's counter updates happen one at a
			// time. Readers need the same lock to see the counters consistent with each other.
			lock( ps )
			{
				ps.PageHit( seconds, isError );
			}
		}
		/// <summary>
		/// A list of the PageStats collected
		/// </summary>
		public List<PageStats> PageStatsList
		{
			get
			{
				// This is a snapshot, so pages added later do not appear in it.
				var list = new List<PageStats>();
				lock( stats )
				{
					foreach( PageStats ps in stats.Values )
					{
						list.Add( ps );
					}
				}
				return list;
			}
		}
		/// <summary>
		/// The PageStats currently collected by this object.
		/// </summary>
		public System.Collections.Generic.ICollection<PageStats> GetStats
		{
			// This is the dictionary's live value collection, so it reflects pages added after it
			// is fetched.
			get { return stats.Values; }
		}
		/// <summary>
		/// The date time that this collection was initialized and the stats counter started.
		/// </summary>
		private DateTime started;
		/// <summary>
		/// The Stats of each page in a dictionary by page's path.
		/// </summary>
		Dictionary<string, PageStats> stats;
		/// <summary>
		/// The IP address of the local computer
		/// </summary>
		private string _serverIP = "";
		/// <summary>
		/// The NetBIOS of the local computer
		/// </summary>
		private string _serverName = "";
		/// <summary>
		/// The IIS Metabase Path to the current web site.
		/// </summary>
		private string _appPath = "";
	}
}
