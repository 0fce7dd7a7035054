using System.Data;
using DataClient;
using DataService;

namespace Dalc
{
    /// <summary>
    /// Текстовые команды DataService с параметрами; _args - пары имя параметра, значение
    /// </summary>
    public static class TextCommands
    {
        /// <summary>
        /// Выполняет запрос
        /// </summary>
        public static DataSet Query(string _text, params object[] _args)
        {
            using (DataServiceClient serviceClient = DataServiceClient.Create())
                return serviceClient.ExecuteQuery(Command(_text, _args));
        }

        public static int Execute(string _text, params object[] _args)
        {
            using (DataServiceClient serviceClient = DataServiceClient.Create())
                return serviceClient.ExecuteNonQuery(Command(_text, _args));
        }

        public static DataCommand Command(string _text, object[] _args)
        {
            var command = new DataCommand { CommandText = _text, CommandType = CommandType.Text };
            for (int i = 0; i + 1 < _args.Length; i += 2)
                command.Parameters.AddWithValue((string)_args[i], _args[i + 1]);
            return command;
        }
    }
}
