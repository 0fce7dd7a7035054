/*
 * Code-behind for a WPF view that shows transcription results through a TranscrViewModel it
 * creates and binds as DataContext. The host pushes results in with ShowResult and a playback
 * position with SelectTime. Begin-time selections made in the view model travel back out as
 * SelectedTimeChanged, raised with this view as sender. Mouse, wheel and keyboard handlers adjust
 * list scrolling, the view model's PreventSelectItem flag and search focus.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CommonControls.wpf_TranscrResults.Model;
using OperatorUI.Controls.wpf_TranscrResults.ViewModel;
using OperatorUI.Controls.wpf_TranscrResults.Wrapper;

namespace OperatorUI.Controls.wpf_TranscrResults.View
{
    /// <summary>
    /// Interaction logic for TranscribeResultView.xaml
    /// </summary>
    public partial class TranscribeResultView 
    {
        /// <summary>
        /// Created once in the constructor and disposed in the Unloaded handler; the public methods
        /// check it for null before use.
        /// </summary>
        TranscrViewModel _viewModel;

        /// <summary>
        /// Index stored by the last selection change after its one-step look-ahead adjustment; -1
        /// until the first non-empty selection.
        /// </summary>
        int m_indexPrev = -1;
        public TranscribeResultView()
        {
            InitializeComponent();
            _viewModel = new TranscrViewModel();
            // Subscribed before binding so view-model time selections are forwarded outward; the
            // Unloaded handler removes this subscription.
            _viewModel.SelectedBeginTimeChanged += _viewModel_SelectedBeginTimeChanged;
            DataContext = _viewModel;
        }

        private void _viewModel_SelectedBeginTimeChanged(object sender, SelectedTimeArgs e)
        {
            OnSelectedTimeChanged(e);
        }

        public event EventHandler<SelectedTimeArgs> SelectedTimeChanged;

        private void OnSelectedTimeChanged(SelectedTimeArgs args)
        {
            // Copying the delegate first means an unsubscribe between the check and the call
            // cannot leave a null to invoke.
            var handler = SelectedTimeChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        public event EventHandler<EventArgs> LinkToPlayer;

        private void OnLinkToPlayer()
        {
            var handler = LinkToPlayer;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }    
        }

        public void ShowResult(TranscrResultWrapper listResults)
        {
            if (_viewModel != null)
            {
                _viewModel.ShowResult(listResults);
            }
        }

        public void SelectTime(int posMs)
        {
            if (_viewModel != null)
            {
                _viewModel.SelectItem(posMs);
            }
        }

        private void TranscribeResultView_OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (_viewModel != null)
            {
                _viewModel.SelectedBeginTimeChanged -= _viewModel_SelectedBeginTimeChanged;
                _viewModel.Dispose();
            }
        }

        private void linkButton_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void Selector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var listBox = sender as ListBox;
            
            if (listBox == null)
                return;
            var newIndex = listBox.SelectedIndex;

            if (newIndex == -1)
            {
                return;
            }

            // Once a previous index exists, the target moves one item past the selection in the
            // direction of travel so the neighbouring row is shown. For example, previous 3 and
            // new 5 give 6, while previous 5 and new 2 give 1.
            if (m_indexPrev >= 0)
            {
                if (m_indexPrev > newIndex)
                {
                    newIndex--;
                }
                else
                {
                    newIndex++;
                }
            }

            // At either end the adjusted index can fall outside the list, so the selected item
            // itself is scrolled to instead. For example, with 10 items, moving down onto index 9
            // gives 10.
            if (newIndex >= 0 && listBox.Items.Count > newIndex)
            {
                listBox.ScrollIntoView(listBox.Items[newIndex]);
            }
            else
            {
                listBox.ScrollIntoView(listBox.SelectedItem);
            }
            m_indexPrev = newIndex;
        }

        private void UIElement_OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the press handled stops it bubbling up to enclosing elements.
            e.Handled = true;
        }

        private void ScrollViewer_OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            ScrollViewer scv = (ScrollViewer) sender;
            // Subtracting the raw wheel delta moves up for positive deltas and down for negative
            // ones. Handling the event suppresses the ScrollViewer's own wheel scrolling.
            scv.ScrollToVerticalOffset(scv.VerticalOffset - e.Delta); 
            e.Handled = true;
        }

        private void Sentences_OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (_viewModel == null)
                return;
            // The flag is set only while a button is held over the sentences, and it is cleared on
            // release or when the pointer leaves.
            _viewModel.PreventSelectItem = true;
        }

        private void Sentences_OnMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (_viewModel == null)
                return;
            _viewModel.PreventSelectItem = false;
        }
        private void Sentences_OnMouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (_viewModel == null)
                return;
            _viewModel.PreventSelectItem = false;
        }

        private void Grid_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F)
            {
                // Either Ctrl key with F focuses the search box, and handling the event keeps the
                // keystroke from reaching other controls.
                if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                {
                    Searcher.SearchTextFocus();
                    e.Handled = true;
                }
            }
        }
    }

}
