using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using Common.Data;
using DomainModel;
using MMiscLib;

namespace ChannelManager
{
	/// <summary>
	/// Инициализация сущностей из универсального датасета
	/// </summary>
	public static partial class ModelInitiaizer
	{
		/// <summary>
		/// Преобразует сформированный набор данных в список типизированных таблиц данных
		/// </summary>
		/// <param name="_data"></param>
		public static List<Station> ExtractStations(this DataSet _data)
		{
			// Null input yields null, not an empty list.
			List<Station> result = null;
			if (null != _data)
			{
				var cache = new Cache();
				cache.Register(_data.Extract<Station>());
				cache.Register(_data.Extract<Folder>());
				// Entities are indexed by type and id; a repeated id within one type keeps the
				// last row.
				cache.Register(_data.Extract<GWSource>());
				cache.Register(_data.ExtractSources());

				// Links are made by matching foreign ids in memory: folders and gateway sources to
				// stations, then sources to gateway sources.
				cache.Retrieve<Station>().Foreach(x => x.Folders.AddRange(cache.Retrieve<Folder>(y => y.StationId == x.Id)));
				cache.Retrieve<Station>().Foreach(x => x.GWSources.AddRange(cache.Retrieve<GWSource>(y => y.StationId == x.Id)));
				cache.Retrieve<GWSource>().Foreach(x => x.Sources.AddRange(cache.Retrieve<Source>(y => y.GWSourceId == x.Id)));
				// Must run after sources are attached to gateway sources above, since it walks
				// x.Sources; sources with no gateway source get no station or folder.
				cache.Retrieve<GWSource>().Foreach(delegate(GWSource x)
				{
					x.Sources.Foreach
					(delegate(Source y)
					{
						// Unknown station or folder ids leave these references null.
						y.Station = cache.Retrieve<Station>(y.StationId);
						y.Folder = cache.Retrieve<Folder>(y.FolderId);
					});
				});
				result = cache.Retrieve<Station>().ToList();
			}
			return result;
		}

		/// <summary>
		/// Преобразует сформированный набор данных в список типизированных таблиц данных
		/// </summary>
		/// <param name="_data"></param>
		public static List<Source> ExtractSources(this DataSet _data)
		{
			List<Source> result = null;
			if (null != _data)
			{
				var cache = new Cache();
				result = new List<Source>();
				cache.Register(_data.Extract<SourceIP>());
				cache.Register(_data.Extract<SourceSB>());
				// Radio sources come before IP sources in the result, whatever the table order.
				result.AddRange(cache.Retrieve<SourceSB>());
				result.AddRange(cache.Retrieve<SourceIP>());
			}
			return result;
		}

		/// <summary>
		/// Преобразует сформированный набор данных в список типизированных таблиц данных
		/// </summary>
		/// <param name="_data"></param>
		public static List<Operator> ExtractOperators(this DataSet _data)
		{
			List<Operator> result = null;
			if (null != _data)
			{
				var cache = new Cache();
				var map = new Dictionary<Guid, List<OperatorGroup>>();

				cache.Register(_data.Extract<Operator>());
				cache.Register(_data.Extract<OperatorGroup>());
				cache.Register(_data.Extract<Group>());
				cache.Register(_data.Extract<Phone>());

				// Groups must be resolved first, because links whose group is missing are dropped
				// in the next loop.
				cache.Retrieve<OperatorGroup>().Foreach(x => x.Group = cache.Retrieve<Group>(x.GroupId));
				foreach (var item in cache.Retrieve<OperatorGroup>())
				{
					if (null != item.Group)
					{
						List<OperatorGroup> list = null;
						if (false == map.TryGetValue(item.OperatorId, out list))
						{
							map[item.OperatorId] = list = new List<OperatorGroup>();
						}
						list.Add(item);
					}
				}

				// Operators with no valid group links keep an empty Groups list.
				foreach (var item in cache.Retrieve<Operator>())
				{
					List<OperatorGroup> list = null;
					if (map.TryGetValue(item.Id, out list))
					{
						item.Groups.AddRange(list);
					}
				}
				// An unknown phone id leaves Phone null.
				cache.Retrieve<Operator>().Foreach(x => x.Phone = cache.Retrieve<Phone>(x.PhoneId));
				result = cache.Retrieve<Operator>().ToList();
			}
			return result;
		}

		/// <summary>
		/// Последовательному обходу всех элементов, входящих в коллекцию,
		/// применяя к каждому из них операцию _action
		/// </summary>
		/// <typeparam name="T">Тип элементов, входящих в коллекцию</typeparam>
		/// <param name="_collection">коллекция, элементы которой подвергаются обработке</param>
		/// <param name="_action">операция, выполняемая над элементами коллекции</param>
		public static void Foreach<T>(this IEnumerable<T> _collection, Action<T> _action) where T : class, IEntity
		{
			if (null != _collection && null != _action)
			{
				foreach (var element in _collection)
				{
					_action(element);
				}
			}
		}

		/// <summary>
		/// Проверяет, что таблица соответствует типу сущности (по имени, без учета регистра)
		/// </summary>
		private static bool MatchesTable<T>(DataTable _table) where T : class, IEntity
		{
			// Tables are matched to entity types by table name, ignoring case, e.g. "OPERATOR"
			// matches Operator.
			return string.Compare(_table.TableName, typeof(T).Name, StringComparison.OrdinalIgnoreCase) == 0;
		}

		/// <summary>
		/// Класс для хранения и доступа к загруженным сущностям
		/// </summary>
		private class Cache
		{
			/// <summary>
			/// Correct lock object
			/// </summary>
			private object SyncRoot { get { return ((System.Collections.ICollection)m_elements).SyncRoot; } }

			/// <summary>
			/// Registers input items within the cache
			/// </summary>
			public void Register<T>(IEnumerable<T> _elements) where T : IEntity<Guid>
			{
				// Registering a null sequence is ignored, so no entry for that type is created.
				if (null != _elements)
				{
					using (new Locker(SyncRoot))
					{
						Type type = typeof(T);
						if (false == m_elements.ContainsKey(type))
						{
							m_elements.Add(type, new Dictionary<Guid, IEntity<Guid>>());
						}
						foreach (var element in _elements)
						{
							m_elements[type][element.Id] = element;
						}
					}
				}
			}

			/// <summary>
			/// Retrieve element of requested type with specified identifier
			/// </summary>
			public T Retrieve<T>(Guid _id) where T : class, IEntity<Guid>
			{
				using (new Locker(SyncRoot))
				{
					var type = typeof(T);
					if (m_elements.ContainsKey(type))
					{
						var element = default(T);
						IEntity<Guid> item = null;
						if (m_elements[type].TryGetValue(_id, out item))
						{
							element = (T)item;
						}
						return element;
					}
					return default(T);
				}
			}

			/// <summary>
			/// Retrieve all elements of requested type
			/// </summary>
			public IEnumerable<T> Retrieve<T>() where T : IEntity<Guid>
			{
				return Retrieve<T>(x => true);
			}

			/// <summary>
			/// Retrieve all elements of requested type matching specified predicate
			/// </summary>
			public IEnumerable<T> Retrieve<T>(Func<T, bool> _predicate) where T : IEntity<Guid>
			{
				using (new Locker(SyncRoot))
				{
					var type = typeof(T);
					if (null != _predicate && m_elements.ContainsKey(type))
					{
						// The filter is lazy: it runs when enumerated, outside the lock.
						return m_elements[type].Values.Cast<T>().Where(_predicate);
					}
					// An unknown type or null predicate yields an empty sequence, never null.
					return new List<T>();
				}
			}

			private Dictionary<Type, Dictionary<Guid, IEntity<Guid>>> m_elements = new Dictionary<Type, Dictionary<Guid, IEntity<Guid>>>();
		}

		private enum EntityType
		{
			/// <summary>
			/// Undefined
			/// </summary>
			Undefined,

			/// <summary>
			/// Phone
			/// </summary>
			Phone,

			/// <summary>
			/// Operator
			/// </summary>
			Operator,

			/// <summary>
			/// OperatorGroup
			/// </summary>
			OperatorGroup,

			/// <summary>
			/// Group
			/// </summary>
			Group,
		}
	}
}
