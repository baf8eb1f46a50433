/*
 * Joins any number of values into a comma-separated list of single-quoted SQL literals, doubling
 * embedded quotes; for example (5, "a'b") gives '5','a''b'.
 */
using System;
using System.Linq;
using System.Text;

namespace MILEZO.MOB.Data.Helper
{
	public static class DbQueryHelper
	{
		public static string BuildArguments(params object[] args)
		{
			StringBuilder strArgs = new StringBuilder();
			int i = 0;
			foreach (var arg in args)
			{
				if (i != 0)
				{
					strArgs.Append(",");
				}
				strArgs.AppendFormat("'{0}'", Convert.ToString(arg).Replace("'", "''"));
				i++;
			}

			return strArgs.ToString();
		}
	}
}
