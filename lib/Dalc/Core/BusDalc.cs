namespace Dalc
{
    /// <summary>
    /// Подключение к шине сообщений, хранимое в базе данных
    /// </summary>
    public static class BusDalc
    {
        /// <summary>
        /// Строка подключения к шине (константа BusConnectionString) или null, если ее нет.
        /// Строка без префикса протокола хранится в защищенном виде
        /// </summary>
        public static string GetBusConnectionString()
        {
            return ConstantsDalc.GetConstant("BusConnectionString");
        }
    }
}
