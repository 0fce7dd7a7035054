using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolTip;
using Xunit;

namespace ArGui.Tests
{
    public class UsersGridToolTipsTests
    {
        /// <summary>Moves the user's pointer to the middle of the grid's element and lets the screen answer for a second.</summary>
        private static void RestOn(UltraGrid _grid, UIElement _element)
        {
            Rectangle rect = _element.Rect;
            Cursor.Position = _grid.PointToScreen(new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2));
            Pump();
        }

        private static void Pump()
        {
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        // Job: the users screen's tips follow the pointer: resting on the online column's header shows the header's
        // tip; resting on a user's online cell shows the user's last login, steadily (shown once, not again and
        // again); leaving the grid hides it.
        [Fact]
        public void FormUsersRoles_TipsOfHeaderAndOnlineCell()
        {
            AccessRights.SignInAdministrator();
            using (var form = new FormUsersRoles { StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) })
            {
                var users = AccessRights.Field<UCUserGrid>(form, "ucUserRole1");
                var grid = AccessRights.Field<UltraGrid>(users, "ultraGridUserRole");
                UltraToolTipInfo tip = AccessRights.Field<UltraToolTipManager>(users, "ultraToolTipManager1").GetUltraToolTip(grid);
                Point away = new Point(form.Width + 50, form.Height + 50);
                int entered = 0;
                // a tip shown again and again floods the events (the pumping would never end): the pointer then leaves
                grid.MouseEnterElement += (s, e) => { if (++entered > 10) Cursor.Position = away; };
                Cursor.Position = away;
                form.Show();
                Pump();
                UltraGridCell online = grid.Rows.First(x => x.ListObject is UserWrapper).Cells["IsOnline"];

                RestOn(grid, grid.DisplayLayout.UIElement.GetDescendant(typeof(UIElement), online.Column.Header));
                Assert.Equal((string)online.Column.Header.Tag, tip.ToolTipText);

                entered = 0;
                RestOn(grid, grid.DisplayLayout.UIElement.GetDescendant(typeof(CellUIElement), online));
                Assert.Equal(((UserWrapper)online.Row.ListObject).LastLoginInformation, tip.ToolTipText);
                Assert.InRange(entered, 1, 2);

                Cursor.Position = away;
                Pump();
                Assert.Null(tip.ToolTipText);
            }
        }
    }
}
