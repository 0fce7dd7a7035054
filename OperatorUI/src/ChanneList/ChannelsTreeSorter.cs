/*
 * Holds an ordered list of sort columns for the channel tree, each with a direction, and hands
 * them out by enumeration under a lock that Add and Clear also take. Add keeps each column at most
 * once, so adding a column again only changes its order and keeps its position. When
 * BringActiveOnTop is on, an extra Audio-ascending element is yielded before the list, ahead of
 * every column the caller added.
 */
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using MMiscLib;

namespace OperatorUI.ChanneList {
	public class ChannelsTreeSorter : IEnumerable<ChannelsTreeSorter.Element> {
		#region Nested

		public enum Column {
			Name,

			Identifier,

			Audio,

			Operator,

			Video,

			Duration,

			Near,

			Direction,

			Far,

			Group,
			
			Station
		}

		public class Element {
			public Column Column {
				get;
				private set;
			}

			public SortOrder Order {
				get;
				set;
			}

			public Element(Column _column, SortOrder _order) {
				this.Column = _column;
				this.Order = _order;
			}
		}

		#endregion

		private List<Element> m_elements = new List<Element>();

		public bool BringActiveOnTop {
			get { return m_bringActiveOnTop != null; }
			set {
				if (value) {
					if (m_bringActiveOnTop == null) {
						m_bringActiveOnTop = new Element(Column.Audio, SortOrder.Ascending);
					}
				}
				else {
					m_bringActiveOnTop = null;
				}
			}
		}

		private Element m_bringActiveOnTop = null;

		private LockerObject m_syncRoot = new LockerObject("ChannelsTreeSorterSyncRoot");

		public void Add(Column _column, SortOrder _order) {
			using (new Locker(m_syncRoot)) {
				// Adding a column again updates it in place: Add(Name, Ascending), Add(Duration,
				// Descending), Add(Name, Descending) leaves [Name Descending, Duration
				// Descending].
				var elem = m_elements.FirstOrDefault(x => x.Column == _column);
				if (elem != null) {
					elem.Order = _order;
				}
				else {
					m_elements.Add(new Element(_column, _order));
				}
			}
		}

		public void Clear() {
			using (new Locker(m_syncRoot)) {
				m_elements.Clear();
			}
		}

		#region Implementation of IEnumerable

		public IEnumerator<Element> GetEnumerator() {
			// Because this is an iterator, the lock is taken on the first MoveNext and held until
			// enumeration finishes or the enumerator is disposed.
			using (new Locker(m_syncRoot)) {
				if (BringActiveOnTop) {
					yield return m_bringActiveOnTop;
				}
				foreach (var e in m_elements) {
					yield return e;
				}
			}
		}

		IEnumerator IEnumerable.GetEnumerator() {
			IEnumerator enumerator;
			using (new Locker(m_syncRoot)) {
				enumerator = this.GetEnumerator();
			}
			return enumerator;
		}

		#endregion
	}
}
