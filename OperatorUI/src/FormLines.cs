/*
 * Game window that records the player's result once per session into a shared top-ten table, then
 * shows that table in FormLinesStats. The table is stored as a serialized string in a constant
 * under DataKey. SaveResults runs both when the game completes and when the form closes; the
 * m_ResultsSaved flag keeps the second call from recording again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RALMEFEN.Utils;

namespace OperatorUI
{
	public partial class FormLines : Form
	{
		private const string DataKey = "GLines";
		private TimeInterval m_TimeInterval = new TimeInterval();
		private string m_UserName;
		private bool m_ResultsSaved;

		public FormLines()
		{
			InitializeComponent();
			TopLevel = true;
		}

		void SaveScores(List<LinesUser> userStats)
		{
			string data = Serializer<List<LinesUser>>.Serialize(userStats);
			Dalc.ConstantsDalc.SetConstant(DataKey, data);
		}

		List<LinesUser> LoadScores()
		{
			string data = Dalc.ConstantsDalc.GetConstant(DataKey);
			if (data == null)
			{
				return new List<LinesUser>();
			}

			return Serializer<List<LinesUser>>.Deserialize(data);
		}

		private void ucGame_OnGameCompleted(object sender, EventArgs e)
		{
			SaveResults();
			Close();
		}

		private void FormLines_FormClosing(object sender, FormClosingEventArgs e)
		{
			SaveResults();
			UserProfile.UserProfileConfig.Instance.Save(this);
		}

		void PrepareResults(List<LinesUser> userStats)
		{
			// Sorts by score, highest first, and keeps the first ten; an eleventh entry, the
			// lowest, is dropped.
			userStats.Sort((x, y) => y.Score.CompareTo(x.Score));
			while (userStats.Count > 10)
			{
				userStats.RemoveAt(10);
			}
		}

		void SaveResults()
		{
			if (m_ResultsSaved)
			{
				return;
			}
			// Set before the zero-score check, so a zero-score session also never records on the
			// later closing call.
			m_ResultsSaved = true;

			Hide();

			try
			{
				LinesUser user = new LinesUser();
				user.Name = m_UserName;
				user.Score = ucGame.Score;
				user.Time = m_TimeInterval.Elapsed;
				if (user.Score == 0)
				{
					return;
				}

				Log.Instance.Information("FormLines.SaveResults: User: '{0}' completed game, score: {1}, play time: {2}.", m_UserName, user.Score, TimeSpan.FromMilliseconds(user.Time));

				List<LinesUser> userStats = LoadScores();

				// Names are unique in the table: an existing entry is updated only when the new
				// score is higher; otherwise nothing is saved.
				LinesUser editStats = userStats.Find(u => u.Name == user.Name);
				if (editStats == null)
				{
					userStats.Add(user);
					// A new player scoring below the tenth place is trimmed away again before
					// saving.
					PrepareResults(userStats);
					SaveScores(userStats);
				}
				else
				{
					if (user.Score > editStats.Score)
					{
						editStats.Score = user.Score;
						editStats.Time = user.Time;
						PrepareResults(userStats);
						SaveScores(userStats);
					}
				}

				new FormLinesStats { CurrentUser = user, Users = userStats }.ShowDialog();
			}
			catch (Exception ex)
			{
				Log.Instance.Exception(ex).Error("FormLines.SaveResults:");
			}
		}

		private void FormLines_Load(object sender, EventArgs e)
		{
			// Falls back from the signed-in user to the Windows-authorized one, then to the
			// process's Windows identity.
			var user = ArGui.ArManager.Instance.User ?? ArGui.ArManager.Instance.WindowsAuthorizationUser;
			m_UserName = user != null ? user.UserName : System.Security.Principal.WindowsIdentity.GetCurrent().Name;
			UserProfile.UserProfileConfig.Instance.Load(this);

            Log.Instance.Information("FormLines.FormLines_Load: User: '{0}' has launched the Game !", m_UserName);
		}
	}
}
