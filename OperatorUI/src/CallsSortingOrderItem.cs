using System.Windows.Forms;

namespace OperatorUI
{
	public class CallsSortingOrderItem
    {
        /// <summary>
        /// Must match the call property name used for sorting by start time.
        /// </summary>
        public const string COLUMN_START_TIME = "StartTime"; // из-за переименования, в SLLib не видно константы CallDataResult.COLUMN_START_TIME
		                                                      // и в винформсах не сделаешь ссылку на SLLib

        /// <summary>
        /// Свойство вызова, по которой проводится сортировка.
        /// </summary>
        private string      _column;

        /// <summary>
        /// Сортировка вызовов - по возрастанию (false - по убыванию).
        /// </summary>
        private bool        _Asc;

        /// <summary>
        /// Интерфейсный элемент управления.
        /// </summary>
        private UCSortingOrder _Uc;

        public CallsSortingOrderItem(string column, bool asc)
        {
            this._column       = column;
            this._Asc          = asc;
        }

        /// <summary>
        /// Copies column and direction only; the control is not carried over.
        /// </summary>
        public CallsSortingOrderItem(CallsSortingOrderItem t)
        {
            this._column       = t._column;
            this._Asc          = t._Asc;
        }

        public CallsSortingOrderItem(string column, bool asc, UCSortingOrder uc)
        {
            this._column       = column;
            this._Asc          = asc;
            this._Uc           = uc;
        }

        public string Column
        {
            get{ return _column; }
        }

        public bool Asc
        {
            get { return _Asc; }
            set { _Asc = value; }
        }

        public UCSortingOrder Uc
        {
            get { return _Uc; }
            set { _Uc = value; }
        }   
    }
}
