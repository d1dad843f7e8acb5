// Stand-in for COSystemLib.Ado (the maker's framework and SQL Server cannot be had here):
// DataSource hands the project's T-SQL to SQLite through Mono.Data.Sqlite, in the file that the
// environment variable COSYSTEMLIB_SQLITE names. It handles just the T-SQL that the project uses.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace COSystemLib.Ado
{
    public class ParameterList : Dictionary<string, object>
    {
        public ParameterList() : base(StringComparer.OrdinalIgnoreCase)
        {
        }

        /// <summary>Adds a parameter; a name given twice is refused, as SQL Server does.</summary>
        public void addParameter(string name, SqlDbType type, int size, object value)
        {
            Add(name, type == SqlDbType.BigInt || type == SqlDbType.Int ? Convert.ToInt64(value) : value);
        }

        public void clare() => Clear();
    }

    public class DataSource
    {
        const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.Singleline;
        static readonly Regex Literal = new Regex("'(?:[^']|'')*'");
        static readonly Regex Assignment = new Regex(@"(?<=^\s*Select\s+|,\s*)(@\w+)\s*=", Options);
        static readonly string[] Starts = { "select", "insert", "update", "delete", "if", "begin", "end", "declare", "commit", "create" };

        public void Query(string sql, ParameterList list, DataTable table) => Run(sql, list, table);

        public ReturnCode Execute(string sql, ParameterList list) => Run(sql, list, null);

        /// <summary>Runs a procedure kept by a Create Procedure batch; the table gets the rows of its last Select.</summary>
        public ReturnCode RunProc(string name, ParameterList list, DataTable table)
        {
            var found = new DataTable();
            Run("Select Body From sys_procedures Where Name=@Name", new ParameterList { { "@Name", name } }, found);
            if (found.Rows.Count == 0)
                throw new InvalidOperationException("Could not find stored procedure '" + name + "'.");
            return Run((string)found.Rows[0][0], list, table);
        }

        ReturnCode Run(string script, ParameterList list, DataTable table)
        {
            var rc = new ReturnCode();
            using (var connection = new SqliteConnection("Data Source=" + Environment.GetEnvironmentVariable("COSYSTEMLIB_SQLITE")))
            {
                connection.Open();
                foreach (string batch in Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                {
                    var vars = new Dictionary<string, object>(list ?? new ParameterList(), StringComparer.OrdinalIgnoreCase);
                    Match procedure = Regex.Match(batch, @"^(?:\s*--[^\n]*)*\s*Create\s+Proc(?:edure)?\s+(\w+).*?\bAs\b(.*)", Options);
                    if (procedure.Success)
                    {
                        vars["@Name"] = procedure.Groups[1].Value;
                        vars["@Body"] = procedure.Groups[2].Value;
                        Command(connection, "Create Table If Not Exists sys_procedures (Name Text Primary Key, Body Text)", vars, null);
                        Command(connection, "Insert Or Replace Into sys_procedures Values (@Name,@Body)", vars, null);
                        continue;
                    }
                    List<string> statements = Split(batch);
                    for (int i = 0; i < statements.Count; i++)
                    {
                        string statement = statements[i];
                        string word = FirstWord(statement);
                        if (word == "" || word == "declare" || Regex.IsMatch(statement, @"^\s*(Begin|End)\s*$", Options))
                            continue;
                        var result = new DataTable();
                        if (word == "if")
                        {
                            Command(connection, Regex.Replace(statement, @"^\s*IF", "Select", Options), vars, result);
                            if (Convert.ToInt64(result.Rows[0][0]) == 0)
                                i = Skip(statements, i + 1);
                        }
                        else if (Regex.IsMatch(statement, @"^\s*Select\s+@\w+\s*=", Options))
                        {
                            MatchCollection names = Assignment.Matches(statement);
                            Command(connection, Assignment.Replace(statement, ""), vars, result);
                            for (int n = 0; n < names.Count && result.Rows.Count > 0; n++)
                                vars[names[n].Groups[1].Value] = result.Rows[0][n];
                        }
                        else
                        {
                            int changed = Command(connection, statement, vars, word == "select" ? table ?? result : null);
                            if (word == "insert" || word == "update" || word == "delete")
                                rc.Code += changed;
                        }
                    }
                }
            }
            return rc;
        }

        /// <summary>Statements start at a line whose first word, outside brackets, begins one.</summary>
        static List<string> Split(string batch)
        {
            var statements = new List<string> { "" };
            int depth = 0;
            foreach (string line in batch.Split('\n'))
            {
                string code = Literal.Replace(line, "''");
                string word = FirstWord(code);
                bool insertColumns = Regex.IsMatch(statements.Last(), @"^\s*Insert\s+Into\s+\w+\s*\([^)]*\)\s*$", Options);
                if (depth == 0 && Starts.Contains(word) && !(word == "select" && insertColumns))
                    statements.Add(line);
                else
                    statements[statements.Count - 1] += "\n" + line;
                depth += code.Count(c => c == '(') - code.Count(c => c == ')');
            }
            return statements;
        }

        static string FirstWord(string sql) => Regex.Match(sql, @"^\s*(\w*)").Groups[1].Value.ToLower();

        /// <summary>Index of the last statement of the statement or Begin ... End block at i.</summary>
        static int Skip(List<string> statements, int i)
        {
            for (int depth = 0; i < statements.Count; i++)
            {
                if (Regex.IsMatch(statements[i], @"^\s*Begin\s*$", Options))
                    depth++;
                else if (Regex.IsMatch(statements[i], @"^\s*End\s*$", Options))
                    depth--;
                if (depth == 0)
                    return i;
            }
            return i;
        }

        static int Command(SqliteConnection connection, string sql, Dictionary<string, object> vars, DataTable into)
        {
            using (var command = new SqliteCommand(Translate(sql), connection))
            {
                foreach (Match name in Regex.Matches(Literal.Replace(sql, "''"), @"@\w+"))
                    if (!command.Parameters.Contains(name.Value))
                        command.Parameters.AddWithValue(name.Value, vars.TryGetValue(name.Value, out object value) ? value : DBNull.Value);
                if (into == null)
                    return command.ExecuteNonQuery();
                into.Reset();
                using (var reader = command.ExecuteReader())
                    into.Load(reader);
                return 0;
            }
        }

        /// <summary>T-SQL to SQLite, outside string literals.</summary>
        static string Translate(string sql) => Regex.Replace(sql,
            @"'(?:[^']|'')*'(?<plus>\s*\+)?|(?<plus>\+)(?=\s*')|\b(?<isnull>IsNull)\(|\bGetDate\(\)|\b(?<delete>Delete)\s+(?!From\b)|\w+\s+Identity\s*\(\s*1\s*,\s*1\s*\)",
            m => m.Groups["plus"].Success ? m.Value.Substring(0, m.Groups["plus"].Index - m.Index) + "||"
                : m.Value[0] == '\'' ? m.Value
                : m.Groups["isnull"].Success ? "IfNull("
                : m.Groups["delete"].Success ? "Delete From "
                : m.Value.StartsWith("GetDate", StringComparison.OrdinalIgnoreCase) ? "datetime('now','localtime')"
                : "Integer",
            RegexOptions.IgnoreCase);
    }
}
