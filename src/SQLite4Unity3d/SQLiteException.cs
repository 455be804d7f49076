/*
 * An exception that carries the SQLite result code along with its message. The constructor is
 * protected, so code outside derived classes creates instances through New.
 */
using System;

namespace SQLite4Unity3d
{
	public class SQLiteException : Exception
	{
		public SQLite3.Result Result { get; private set; }

		protected SQLiteException (SQLite3.Result r,string message) : base (message)
		{
			Result = r;
		}
		
		public static SQLiteException New (SQLite3.Result r, string message)
		{
			return new SQLiteException (r, message);
		}
	}
}
