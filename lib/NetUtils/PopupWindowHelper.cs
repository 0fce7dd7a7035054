using System.Drawing;
using System.Windows.Forms;

namespace NetUtils
{
    /// <summary>
    /// Показывает форму-подсказку (без рамки) в точке экрана поверх формы-владельца; форма сама закрывается,
    /// когда теряет фокус.
    /// </summary>
    public class PopupWindowHelper
    {
        public void ShowPopup(Form _owner, Form _popup, Point _screenLocation)
        {
            _popup.StartPosition = FormStartPosition.Manual;
            _popup.ShowInTaskbar = false;
            _popup.Location = _screenLocation;
            if (_owner != null)
                _popup.Owner = _owner;
            _popup.Show();
            _popup.Activate();
        }
    }
}
