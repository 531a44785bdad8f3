using System;
using HeartBeat.SQLConnection;

namespace HeartBeat
{
    class Program
    {
        /// <summary>
        /// Prints the database status: 1 when the database opens, 0 when it does not.
        /// </summary>
        static void Main()
        {
            Console.WriteLine(new DBConnection().CheckConnection());
        }
    }
}
