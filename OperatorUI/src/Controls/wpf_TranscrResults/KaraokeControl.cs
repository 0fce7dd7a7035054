/*
 * Hosts a WPF transcription result view inside a WinForms control through an ElementHost and
 * forwards calls to the view's view model. The constructor takes the view model from the view's
 * DataContext, loads its threshold from the user profile, saves threshold changes back, and
 * re-raises the selected begin time as a SelectedBeginTimeChanged event in milliseconds. Disposal
 * releases the controller and view model, after which the null-checked properties return defaults
 * and ignore writes.
 */
using System;
using System.Windows.Forms.Integration;
using OperatorUI.Controls.wpf_TranscrResults.View;
using OperatorUI.Controls.wpf_TranscrResults.ViewModel;
using OperatorUI.Controls.wpf_TranscrResults.Wrapper;
using CommonControls.wpf_TranscrResults.Model;

namespace OperatorUI.Controls.wpf_TranscrResults
{
	public class KaraokeControl : System.Windows.Forms.UserControl
	{
		private TranscribeResultView m_view;
		private TranscrViewModel m_viewModel;
		private KaraokeController m_controller;
		private System.ComponentModel.IContainer components;
		private ElementHost elementHost1;

		public KaraokeControl()
		{
			InitializeComponent();
			m_view = new TranscribeResultView();
			// The view builds its own view model, and the cast requires it to be a
			// TranscrViewModel.
			m_viewModel = (TranscrViewModel)m_view.DataContext;
			m_controller = new KaraokeController(this); 
			m_viewModel.ThreasholdWithIdle = UserProfile.UserProfileConfig.Instance.KaraokeThreashold;
			m_viewModel.PropertyChanged += (sender, args) =>
			{
				// The property name is compared case-insensitively, so each Threashold change is
				// saved to the user profile.
				if (args.PropertyName.ToLower() == "Threashold".ToLower())
				{
					UserProfile.UserProfileConfig.Instance.KaraokeThreashold = m_viewModel.Threashold;
				}
			};
			m_viewModel.SelectedBeginTimeChanged += ViewModelOnSelectedBeginTimeChanged;
			m_view.DataContext = m_viewModel;
			elementHost1.Child = m_view;
			this.Disposed += OnDisposed;
		}

		public KaraokeController Controller
		{
			get { return m_controller; }
		}

		public void ShowResult(TranscrResultWrapper result, DateTime dateTimeOffset)
		{
            m_viewModel.DateTimeOffset = dateTimeOffset;
			m_viewModel.ShowResult(result);
		}

		public void SetPosition(int position)
		{
			m_viewModel.SelectItem(position);
		}

		public void Clear()
		{
			m_viewModel.Sentences.Clear();
		}

		public bool Linked
		{
			get
			{
				if (m_viewModel == null) return false;
				return m_viewModel.Linked;
			}
			set
			{
				if (m_viewModel == null) return;
				m_viewModel.Linked = value;
			}
		}

		public DateTime DateTimeOffset
		{
			get
			{
				if(m_viewModel == null)
					return DateTime.MinValue;
				return m_viewModel.DateTimeOffset;
			}
			set
			{
				if (m_viewModel == null)
					return;
				m_viewModel.DateTimeOffset = value;
			}
		}

		public Action<int> PlayerPlayAction
		{
			get { return m_viewModel == null ? null : m_viewModel.PlayerPlayAction; }
			set
			{
				if (m_viewModel == null)
					return;
				m_viewModel.PlayerPlayAction = value;
			}
		}
		public event EventHandler<SelectedBeginTimeChangedEventArgs> SelectedBeginTimeChanged;
		/// <summary>
		/// Turns the view model's SelectedTimeArgs into the public event args using PosMs, and
		/// raises nothing when no handler is attached.
		/// </summary>
		private void ViewModelOnSelectedBeginTimeChanged(object sender, SelectedTimeArgs selectedTimeArgs)
		{
			if (SelectedBeginTimeChanged != null)
				SelectedBeginTimeChanged(this, new SelectedBeginTimeChangedEventArgs(selectedTimeArgs.PosMs));
		}

		private void OnDisposed(object sender, EventArgs eventArgs)
		{
			// Unsubscribing first means the cleanup below runs at most once.
			this.Disposed -= OnDisposed;
			if(m_controller != null)
			{
				m_controller.Dispose();
				m_controller = null;
			}
			if(m_viewModel != null)
			{
				// The view model is detached before it is disposed, so no more selection events
				// reach this control's subscribers.
				m_viewModel.SelectedBeginTimeChanged -= ViewModelOnSelectedBeginTimeChanged;
				m_view = null;
				m_viewModel.Dispose();
				m_viewModel = null;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			elementHost1 = new ElementHost();
			this.SuspendLayout();
			elementHost1.Dock = System.Windows.Forms.DockStyle.Fill;
			elementHost1.Location = new System.Drawing.Point(0, 0);
			elementHost1.Name = "elementHost1";
			elementHost1.Size = new System.Drawing.Size(345, 225);
			elementHost1.TabIndex = 0;
			elementHost1.Text = "elementHost1";
			elementHost1.Child = null;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(elementHost1);
			this.Name = "KaraokeControl";
			this.Size = new System.Drawing.Size(345, 225);
			this.ResumeLayout(false);
		}
	}
}
