// Part of the SQL Server stand-in: runs the T-SQL that DorbeRio sends. ScriptDom parses it;
// control flow (IF, BEGIN ... END, EXEC('...')), CREATE TABLE/DATABASE and ALTER TABLE are carried
// out here, and every other statement is translated to SQLite's dialect and run on the
// database's SQLite file. Result columns get SQL Server's types, worked out from the query.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn
{
    public enum SqlKind { Binary, NVarChar, Bit, Int, BigInt, Decimal, Float, DateTime }

    public class Column
    {
        public string Name;
        public SqlKind Kind;
        public byte Scale;
    }

    public class ResultSet
    {
        public List<Column> Columns = new List<Column>();
        public List<object[]> Rows = new List<object[]>();
    }

    public interface IResultSink
    {
        void Rows(ResultSet rs);
        void Count(long n);
    }

    public class SqlError : Exception
    {
        public readonly int Number;
        public readonly byte Class;

        public SqlError(int number, string message, byte cls = 16) : base(message)
        {
            Number = number;
            Class = cls;
        }
    }

    public class Engine : IDisposable
    {
        private readonly Server server;
        private SqliteConnection conn;
        private string database;
        private Dictionary<string, object> parameters;
        private IResultSink sink;

        public Engine(Server server)
        {
            this.server = server;
        }

        public void Dispose() => conn?.Dispose();

        /// <summary>A pooled connection's reset: back to the login's database.</summary>
        public void Reset(string name)
        {
            if (!name.Equals(database, StringComparison.OrdinalIgnoreCase)) UseDatabase(name);
        }

        public void UseDatabase(string name)
        {
            conn?.Dispose();
            database = name;
            conn = new SqliteConnection("Data Source=" + server.DbPath(name) + ";Pooling=False");
            conn.Open();
            conn.CreateFunction("db_id", (string n) => DbId(n), false);
            // Only dbo is known, as schema 1; any other name, sys included, gives null, whereas
            // SQL Server also resolves built-in schemas such as sys and guest.
            conn.CreateFunction("schema_id", (string n) => n != null && n.Equals("dbo", StringComparison.OrdinalIgnoreCase) ? 1 : (int?)null);
            conn.CreateFunction("isnumeric", (object v) => v is long || v is double || (v is string s && double.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out _)) ? 1 : 0);
            conn.CreateFunction("getdate", () => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), false);
            conn.CreateFunction("sysutcdatetime", () => DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss"), false);
            conn.CreateFunction("tsql_datetime", (object v) => v == null ? null : ToDateTime(v).ToString("yyyy-MM-dd HH:mm:ss.fff"));
            conn.CreateFunction("tsql_time108", (object v) => v == null ? null : ToDateTime(v).ToString("HH:mm:ss"));
            conn.CreateFunction("tsql_bit", (object v) => v == null ? null : (object)(ToBool(v) ? 1L : 0L));
            conn.CreateFunction("tsql_num", (object v) => v is string s ? ToNumber(s) : v);
            conn.CreateCollation("tsql", (a, b) => string.Compare(a.TrimEnd(), b.TrimEnd(), StringComparison.OrdinalIgnoreCase));
            // sys.tables here has only name, schema_id (always 1) and object_id (the table's rowid
            // in sqlite_master), far fewer columns than SQL Server's view.
            NonQuery("CREATE TEMP VIEW IF NOT EXISTS sys_tables AS SELECT name COLLATE NOCASE AS name, 1 AS schema_id, rowid AS object_id FROM main.sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite%'");
        }

        private object DbId(string name)
        {
            if (name == null) return null;
            var system = new[] { "master", "tempdb", "model", "msdb" };
            int i = Array.FindIndex(system, s => s.Equals(name, StringComparison.OrdinalIgnoreCase));
            if (i >= 0) return i + 1;
            // A user database's id is 5 plus its place in server.Databases(), so ids follow that
            // list's order rather than staying fixed from creation as in SQL Server. The four
            // system databases keep SQL Server's ids 1 to 4.
            i = server.Databases().FindIndex(s => s.Equals(name, StringComparison.OrdinalIgnoreCase));
            return i >= 0 ? i + 5 : (object)null;
        }

        public void Execute(string sql, Dictionary<string, object> parameters, IResultSink sink)
        {
            lock (server.Lock)
            {
                this.parameters = parameters;
                this.sink = sink;
                try
                {
                    // sys.databases is rebuilt only when the command text names it. It has just
                    // four columns, with state and is_distributor always 0, unlike SQL Server's
                    // view.
                    if (sql.IndexOf("sys.databases", StringComparison.OrdinalIgnoreCase) >= 0) RefreshDatabases();
                    RunText(sql);
                }
                catch (SqliteException e) { throw Map(e); }
            }
        }

        private void RunText(string sql)
        {
            var script = (TSqlScript)new TSql160Parser(true).Parse(new StringReader(sql), out IList<ParseError> errors);
            // Every parse error is reported as number 102 with the parser's own message, where SQL
            // Server picks among several error numbers and wordings.
            if (errors.Count > 0)
                throw new SqlError(102, "Incorrect syntax near line " + errors[0].Line + ": " + errors[0].Message);
            foreach (var batch in script.Batches)
                foreach (var statement in batch.Statements)
                    Run(statement);
        }

        private void RefreshDatabases()
        {
            NonQuery("DROP TABLE IF EXISTS temp.sys_databases");
            NonQuery("CREATE TEMP TABLE sys_databases (name nvarchar, database_id int, state int, is_distributor bit)");
            var names = new[] { "master", "tempdb", "model", "msdb" }.Concat(server.Databases()).ToList();
            for (int i = 0; i < names.Count; i++)
                NonQuery("INSERT INTO sys_databases VALUES ('" + names[i].Replace("'", "''") + "', " + (i + 1) + ", 0, 0)");
        }

        private void Run(TSqlStatement statement)
        {
            switch (statement)
            {
                case IfStatement s:
                    if (Convert.ToInt64(Scalar("SELECT CASE WHEN " + Translate(s.Predicate) + " THEN 1 ELSE 0 END")) == 1)
                        Run(s.ThenStatement);
                    else if (s.ElseStatement != null)
                        Run(s.ElseStatement);
                    break;
                case BeginEndBlockStatement s:
                    foreach (var inner in s.StatementList.Statements) Run(inner);
                    break;
                case ExecuteStatement s when s.ExecuteSpecification.ExecutableEntity is ExecutableStringList list:
                    // Only EXEC of strings is run as a batch here. Each variable in the list is
                    // read from the command's parameters by name, not from a DECLAREd variable,
                    // and EXEC of a procedure goes to SQLite as text.
                    RunText(string.Concat(list.Strings.Select(v => v is StringLiteral l ? l.Value : Convert.ToString(parameters[((VariableReference)v).Name], CultureInfo.InvariantCulture))));
                    break;
                case CreateDatabaseStatement s:
                    if (server.DbExists(s.DatabaseName.Value))
                        throw new SqlError(1801, "Database '" + s.DatabaseName.Value + "' already exists. Choose a different database name.");
                    // CREATE DATABASE only creates an empty SQLite file; file, size and collation
                    // options are ignored.
                    using (var c = new SqliteConnection("Data Source=" + server.DbPath(s.DatabaseName.Value) + ";Pooling=False"))
                        c.Open();
                    break;
                case UseStatement s:
                    if (!server.DbExists(s.DatabaseName.Value))
                        throw new SqlError(911, "Database '" + s.DatabaseName.Value + "' does not exist. Make sure that the name is entered correctly.");
                    UseDatabase(s.DatabaseName.Value);
                    break;
                case CreateTableStatement s:
                    CreateTable(s);
                    break;
                case AlterTableAddTableElementStatement s:
                    AlterTableAdd(s);
                    break;
                case CreateIndexStatement s:
                    // With IF NOT EXISTS, an index name already in use is skipped silently, where
                    // SQL Server raises an error; UNIQUE and INCLUDE are not carried over.
                    NonQuery("CREATE INDEX IF NOT EXISTS " + Quote(s.Name.Value) + " ON " + Quote(s.OnName.BaseIdentifier.Value) + " (" +
                        string.Join(", ", s.Columns.Select(c => Quote(c.Column.MultiPartIdentifier.Identifiers.Last().Value))) + ")");
                    break;
                case SelectStatement s:
                    Select(s);
                    break;
                case InsertStatement s:
                    sink.Count(NonQuery(Translate(s, InsertColumns(s.InsertSpecification))));
                    break;
                case UpdateStatement _:
                case DeleteStatement _:
                    sink.Count(NonQuery(Translate(statement)));
                    break;
                // SET options such as NOCOUNT and the isolation level are accepted and ignored, so
                // a row count is still reported after SET NOCOUNT ON.
                case PredicateSetStatement _:
                case SetCommandStatement _:
                case SetTransactionIsolationLevelStatement _:
                case SetTextSizeStatement _:
                    break;
                default:
                    NonQuery(Translate(statement));
                    break;
            }
        }

        // ---- Tables ----

        private void CreateTable(CreateTableStatement s)
        {
            string table = s.SchemaObjectName.BaseIdentifier.Value;
            if (TableColumns(table).Count > 0)
                throw new SqlError(2714, "There is already an object named '" + table + "' in the database.");
            var lines = new List<string>();
            // IDENTITY's seed and increment are ignored: the column becomes SQLite's INTEGER
            // PRIMARY KEY AUTOINCREMENT, counting from 1 by 1, and is the key, while any other
            // PRIMARY KEY in that table is dropped.
            bool identity = s.Definition.ColumnDefinitions.Any(c => c.IdentityOptions != null);
            foreach (var c in s.Definition.ColumnDefinitions)
                lines.Add(ColumnDefinition(c, identity));
            foreach (var pk in s.Definition.TableConstraints.OfType<UniqueConstraintDefinition>().Where(u => u.IsPrimaryKey && !identity))
                lines.Add("PRIMARY KEY (" + string.Join(", ", pk.Columns.Select(c => Quote(c.Column.MultiPartIdentifier.Identifiers.Last().Value))) + ")");
            NonQuery("CREATE TABLE " + Quote(table) + " (\n" + string.Join(",\n", lines) + "\n)");
            TypeTriggers(table);
        }

        /// <summary>
        /// One column as SQLite declares it, keeping the T-SQL type name so result columns can be
        /// typed from it. The trailing marker comment lets a later DEFAULT ... FOR find it.
        /// </summary>
        private string ColumnDefinition(ColumnDefinition c, bool tableHasIdentity)
        {
            string name = c.ColumnIdentifier.Value;
            if (c.IdentityOptions != null)
                return Quote(name) + " INTEGER PRIMARY KEY AUTOINCREMENT /*c:" + name + "*/";
            string type = TypeText(c.DataType);
            var sb = new StringBuilder(Quote(name) + " " + type);
            if (type.Contains("char") || type.Contains("text")) sb.Append(" COLLATE tsql");
            foreach (var constraint in c.Constraints)
            {
                if (constraint is NullableConstraintDefinition n && !n.Nullable) sb.Append(" NOT NULL");
                if (constraint is UniqueConstraintDefinition u && u.IsPrimaryKey && !tableHasIdentity) sb.Append(" PRIMARY KEY");
            }
            if (c.DefaultConstraint != null) sb.Append(" DEFAULT (" + Translate(c.DefaultConstraint.Expression) + ")");
            return sb + " /*c:" + name + "*/";
        }

        private static string TypeText(DataTypeReference t)
        {
            string name = t.Name.BaseIdentifier.Value.ToLowerInvariant();
            if (t is SqlDataTypeReference s && s.Parameters.Count > 0 && !s.Parameters.Any(p => p is MaxLiteral))
                name += "(" + string.Join(",", s.Parameters.Select(p => p.Value)) + ")";
            return name;
        }

        private void AlterTableAdd(AlterTableAddTableElementStatement s)
        {
            string table = s.SchemaObjectName.BaseIdentifier.Value;
            var existing = TableColumns(table);
            if (existing.Count == 0)
                throw new SqlError(4902, "Cannot find the object \"" + table + "\" because it does not exist or you do not have permissions.");
            foreach (var c in s.Definition.ColumnDefinitions)
            {
                if (existing.ContainsKey(c.ColumnIdentifier.Value))
                    throw new SqlError(2705, "Column names in each table must be unique. Column name '" + c.ColumnIdentifier.Value + "' in table '" + table + "' is specified more than once.");
                // A column added by ALTER TABLE never becomes a primary key here, since it is
                // declared as if the table had an identity column.
                NonQuery("ALTER TABLE " + Quote(table) + " ADD COLUMN " + ColumnDefinition(c, true));
            }
            foreach (var d in s.Definition.TableConstraints.OfType<DefaultConstraintDefinition>())
                SetDefault(table, d.Column.Value, Translate(d.Expression));
            TypeTriggers(table);
        }

        /// <summary>SQLite can't alter a column's default, so the stored table text is edited.</summary>
        private void SetDefault(string table, string column, string expression)
        {
            string sql = Convert.ToString(Scalar("SELECT sql FROM sqlite_master WHERE type = 'table' AND name = '" + table.Replace("'", "''") + "' COLLATE NOCASE"));
            string marker = "/*c:" + column + "*/";
            int at = sql.IndexOf(marker, StringComparison.OrdinalIgnoreCase);
            if (at < 0)
                throw new SqlError(1752, "Column '" + column + "' in table '" + table + "' is invalid for creating a default constraint.");
            sql = sql.Insert(at, "DEFAULT (" + expression + ") ");
            long version = Convert.ToInt64(Scalar("PRAGMA schema_version"));
            NonQuery("PRAGMA writable_schema = ON");
            var cmd = Command("UPDATE sqlite_master SET sql = @sql WHERE type = 'table' AND name = @name COLLATE NOCASE");
            cmd.Parameters.AddWithValue("@sql", sql);
            cmd.Parameters.AddWithValue("@name", table);
            cmd.ExecuteNonQuery();
            NonQuery("PRAGMA schema_version = " + (version + 1));
            NonQuery("PRAGMA writable_schema = OFF");
            UseDatabase(database);
        }

        /// <summary>
        /// Text stored in a bit or number column is converted as SQL Server converts it: 'True' and
        /// 'False ' to 1 and 0, '' to 0, '5' to 5.
        /// </summary>
        private void TypeTriggers(string table)
        {
            var bits = new List<string>();
            foreach (var c in TableColumns(table))
            {
                var (kind, _) = KindOf(c.Value);
                if (kind == SqlKind.Bit) bits.Add(Quote(c.Key) + " = tsql_bit(" + Quote(c.Key) + ")");
                else if (kind >= SqlKind.Int && kind <= SqlKind.Float) bits.Add(Quote(c.Key) + " = tsql_num(" + Quote(c.Key) + ")");
            }
            foreach (var when in new[] { "INSERT", "UPDATE" })
            {
                string name = Quote("bit_" + when.ToLowerInvariant() + "_" + table);
                NonQuery("DROP TRIGGER IF EXISTS " + name);
                if (bits.Count > 0)
                    NonQuery("CREATE TRIGGER " + name + " AFTER " + when + " ON " + Quote(table) + " BEGIN UPDATE " + Quote(table) +
                        " SET " + string.Join(", ", bits) + " WHERE rowid = NEW.rowid; END");
            }
        }

        /// <summary>Declared types by column name, in the table's order; empty when there is no such table.</summary>
        private Dictionary<string, string> TableColumns(string table)
        {
            var columns = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            using (var r = Command("SELECT name, type FROM pragma_table_info('" + table.Replace("'", "''") + "')").ExecuteReader())
                while (r.Read()) columns[r.GetString(0)] = r.GetString(1).ToLowerInvariant();
            return columns;
        }

        /// <summary>
        /// SQL Server leaves the identity column out of an INSERT without a column list; SQLite
        /// does not, so such an insert gets the other columns named.
        /// </summary>
        private Dictionary<int, (int, string)> InsertColumns(InsertSpecification spec)
        {
            if (spec.Columns.Count > 0 || !(spec.Target is NamedTableReference target)) return null;
            var columns = TableColumns(target.SchemaObject.BaseIdentifier.Value);
            if (!columns.ContainsValue("integer")) return null;
            return new Dictionary<int, (int, string)>
            {
                [target.FirstTokenIndex] = (target.LastTokenIndex, Translate(target) + " (" +
                    string.Join(", ", columns.Where(c => c.Value != "integer").Select(c => Quote(c.Key))) + ")")
            };
        }

        // ---- Queries ----

        private void Select(SelectStatement s)
        {
            var declared = QueryTypes(s.QueryExpression);
            var rs = new ResultSet();
            var raw = new List<object[]>();
            using (var r = Command(Translate(s)).ExecuteReader())
            {
                int n = r.FieldCount;
                bool first = true;
                while (true)
                {
                    bool has = r.Read();
                    if (first)
                    {
                        for (int i = 0; i < n; i++)
                        {
                            var (name, kind, scale) = declared != null && i < declared.Count ? declared[i] : (null, null, 0);
                            if (kind == null)
                            {
                                string dt = null;
                                try { dt = r.GetDataTypeName(i); } catch (Exception) { }
                                (kind, scale) = KindOf(dt);
                            }
                            rs.Columns.Add(new Column { Name = name ?? r.GetName(i), Kind = kind ?? SqlKind.NVarChar, Scale = (byte)scale });
                        }
                        first = false;
                    }
                    if (!has) break;
                    var row = new object[n];
                    r.GetValues(row);
                    raw.Add(row);
                }
            }
            foreach (var c in rs.Columns.Where(c => c.Kind == SqlKind.Int))
            {
                int i = rs.Columns.IndexOf(c);
                // An int column whose values exceed int's range is reported as bigint instead of
                // failing with SQL Server's arithmetic overflow; a SUM of ints reaching
                // 3,000,000,000 comes back as bigint.
                if (raw.Any(row => row[i] is long l && (l > int.MaxValue || l < int.MinValue))) c.Kind = SqlKind.BigInt;
            }
            foreach (var row in raw)
                rs.Rows.Add(row.Select((v, i) => ConvertTo(rs.Columns[i].Kind, v)).ToArray());
            sink.Rows(rs);
        }

        private static (SqlKind?, int) KindOf(string type)
        {
            if (type == null) return (null, 0);
            type = type.ToLowerInvariant();
            var m = Regex.Match(type, @"^\s*(\w+)\s*(?:\(\s*\d+\s*(?:,\s*(\d+))?\s*\))?");
            string name = m.Groups[1].Value;
            int scale = m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : name.Contains("money") ? 4 : 0;
            switch (name)
            {
                case "int": case "integer": case "smallint": case "tinyint": return (SqlKind.Int, 0);
                case "bigint": return (SqlKind.BigInt, 0);
                case "bit": return (SqlKind.Bit, 0);
                case "float": case "real": case "double": return (SqlKind.Float, 0);
                case "decimal": case "numeric": case "money": case "smallmoney": return (SqlKind.Decimal, scale);
                case "datetime": case "datetime2": case "date": case "smalldatetime": return (SqlKind.DateTime, 0);
                case "varbinary": case "binary": case "image": case "blob": return (SqlKind.Binary, 0);
                default: return (SqlKind.NVarChar, 0);
            }
        }

        /// <summary>The name and SQL Server type of each column a query returns; null where a * hides them.</summary>
        private List<(string, SqlKind?, int)> QueryTypes(QueryExpression q)
        {
            switch (q)
            {
                case QueryParenthesisExpression p:
                    return QueryTypes(p.QueryExpression);
                case BinaryQueryExpression b:
                    {
                        var left = QueryTypes(b.FirstQueryExpression);
                        var right = QueryTypes(b.SecondQueryExpression);
                        if (left == null || right == null || left.Count != right.Count) return null;
                        return left.Select((l, i) => { var t = Higher((l.Item2, l.Item3), (right[i].Item2, right[i].Item3)); return (l.Item1, t.Item1, t.Item2); }).ToList();
                    }
                case QuerySpecification qs:
                    {
                        var list = new List<(string, SqlKind?, int)>();
                        foreach (var e in qs.SelectElements)
                        {
                            if (!(e is SelectScalarExpression se)) return null;
                            string name = se.ColumnName?.Value ?? (se.Expression is ColumnReferenceExpression c ? c.MultiPartIdentifier?.Identifiers.Last().Value : "");
                            var (kind, scale) = TypeOf(se.Expression, qs);
                            list.Add((name, kind, scale));
                        }
                        return list;
                    }
            }
            return null;
        }

        private static (SqlKind?, int) Higher((SqlKind?, int) a, (SqlKind?, int) b)
        {
            if (a.Item1 == null) return b;
            if (b.Item1 == null) return a;
            return a.Item1 >= b.Item1 ? (a.Item1, Math.Max(a.Item2, b.Item1 == a.Item1 ? b.Item2 : 0)) : b;
        }

        private (SqlKind?, int) TypeOf(ScalarExpression e, QuerySpecification qs)
        {
            switch (e)
            {
                case ColumnReferenceExpression c when c.ColumnType == ColumnType.Regular:
                    {
                        var ids = c.MultiPartIdentifier.Identifiers;
                        string column = ids.Last().Value, qualifier = ids.Count > 1 ? ids[ids.Count - 2].Value : null;
                        foreach (var (alias, table) in FromTables(qs?.FromClause?.TableReferences))
                        {
                            if (qualifier != null && !qualifier.Equals(alias, StringComparison.OrdinalIgnoreCase) && !qualifier.Equals(table, StringComparison.OrdinalIgnoreCase))
                                continue;
                            if (TableColumns(table).TryGetValue(column, out string type)) return KindOf(type);
                        }
                        return (null, 0);
                    }
                case StringLiteral _: return (SqlKind.NVarChar, 0);
                case IntegerLiteral i: return (long.TryParse(i.Value, out long v) && v > int.MaxValue ? SqlKind.BigInt : SqlKind.Int, 0);
                case NumericLiteral n: return (SqlKind.Decimal, n.Value.Contains('.') ? n.Value.Length - n.Value.IndexOf('.') - 1 : 0);
                case RealLiteral _: return (SqlKind.Float, 0);
                case BinaryLiteral _: return (SqlKind.Binary, 0);
                case CastCall c: return KindOf(TypeText(c.DataType));
                case ConvertCall c: return KindOf(TypeText(c.DataType));
                case ParenthesisExpression p: return TypeOf(p.Expression, qs);
                case UnaryExpression u: return TypeOf(u.Expression, qs);
                case BinaryExpression b: return Higher(TypeOf(b.FirstExpression, qs), TypeOf(b.SecondExpression, qs));
                case ScalarSubquery s:
                    {
                        var t = QueryTypes(s.QueryExpression);
                        return t != null && t.Count > 0 ? (t[0].Item2, t[0].Item3) : (null, 0);
                    }
                case SearchedCaseExpression c:
                    return c.WhenClauses.Select(w => TypeOf(w.ThenExpression, qs)).Aggregate(TypeOf(c.ElseExpression, qs), Higher);
                case SimpleCaseExpression c:
                    return c.WhenClauses.Select(w => TypeOf(w.ThenExpression, qs)).Aggregate(TypeOf(c.ElseExpression, qs), Higher);
                case CoalesceExpression c:
                    return c.Expressions.Select(x => TypeOf(x, qs)).Aggregate((null as SqlKind?, 0), Higher);
                case FunctionCall f:
                    switch (f.FunctionName.Value.ToLowerInvariant())
                    {
                        case "count": return (SqlKind.Int, 0);
                        case "count_big": return (SqlKind.BigInt, 0);
                        case "sum": case "max": case "min": case "avg": case "round": case "abs": case "floor": case "ceiling":
                            return f.Parameters.Count > 0 ? TypeOf(f.Parameters[0], qs) : (null, 0);
                        case "isnull":
                            var first = TypeOf(f.Parameters[0], qs);
                            return first.Item1 != null ? first : TypeOf(f.Parameters[1], qs);
                        case "getdate": case "sysutcdatetime": case "getutcdate": return (SqlKind.DateTime, 0);
                        case "isnumeric": case "len": case "datalength": case "db_id": case "object_id": case "schema_id": case "charindex":
                            return (SqlKind.Int, 0);
                        case "replace": case "substring": case "upper": case "lower": case "ltrim": case "rtrim": case "left": case "right": case "concat":
                            return (SqlKind.NVarChar, 0);
                    }
                    break;
            }
            return (null, 0);
        }

        private static IEnumerable<(string alias, string table)> FromTables(IEnumerable<TableReference> refs)
        {
            if (refs == null) yield break;
            foreach (var t in refs)
            {
                if (t is NamedTableReference n)
                    yield return (n.Alias?.Value, n.SchemaObject.BaseIdentifier.Value);
                else if (t is JoinTableReference j)
                    foreach (var x in FromTables(new[] { j.FirstTableReference, j.SecondTableReference })) yield return x;
            }
        }

        // ---- Values ----

        private static object ConvertTo(SqlKind kind, object v)
        {
            if (v == null || v is DBNull) return DBNull.Value;
            var inv = CultureInfo.InvariantCulture;
            switch (kind)
            {
                case SqlKind.Int: case SqlKind.BigInt:
                    if (v is long) return v;
                    if (v is double d) return (long)Math.Truncate(d);
                    if (v is string s)
                    {
                        s = s.Trim();
                        if (s == "") return 0L;
                        if (long.TryParse(s, NumberStyles.Integer, inv, out long l)) return l;
                        if (double.TryParse(s, NumberStyles.Float, inv, out double dd)) return (long)Math.Truncate(dd);
                        throw new SqlError(245, "Conversion failed when converting the nvarchar value '" + s + "' to data type int.");
                    }
                    break;
                case SqlKind.Bit: return ToBool(v);
                case SqlKind.Float: case SqlKind.Decimal:
                    double f;
                    if (v is long l2) f = l2;
                    else if (v is double d2) f = d2;
                    else if (v is string s2)
                    {
                        s2 = s2.Trim();
                        if (s2 == "") f = 0;
                        else if (!double.TryParse(s2, NumberStyles.Float, inv, out f))
                            throw new SqlError(8114, "Error converting data type nvarchar to " + (kind == SqlKind.Float ? "float" : "numeric") + ".");
                    }
                    else break;
                    // Decimal values pass through a double, so digits beyond a double's precision
                    // are lost and the column's scale is not applied by rounding, unlike SQL
                    // Server's exact decimal.
                    return kind == SqlKind.Float ? (object)f : (decimal)f;
                case SqlKind.DateTime: return ToDateTime(v);
                case SqlKind.NVarChar:
                    // A float becomes text with up to 14 decimals and no exponent, so 0.1 + 0.2
                    // gives 0.3, whereas SQL Server's default conversion keeps at most 6 digits
                    // and may use scientific notation.
                    if (v is double d3) return d3.ToString("0.##############", inv);
                    // Binary becomes text as 0x and hex digits, and text becomes binary as UTF-8
                    // bytes, where SQL Server's default conversions read the bytes as characters
                    // and take nvarchar as UTF-16 bytes.
                    if (v is byte[] b) return "0x" + Convert.ToHexString(b);
                    return Convert.ToString(v, inv);
                case SqlKind.Binary:
                    if (v is byte[]) return v;
                    return Encoding.UTF8.GetBytes(Convert.ToString(v, inv));
            }
            return v;
        }

        private static bool ToBool(object v)
        {
            if (v is long l) return l != 0;
            if (v is double d) return d != 0;
            string s = Convert.ToString(v, CultureInfo.InvariantCulture).Trim();
            if (s.Equals("true", StringComparison.OrdinalIgnoreCase) || s == "1") return true;
            if (s.Equals("false", StringComparison.OrdinalIgnoreCase) || s == "0" || s == "") return false;
            throw new SqlError(245, "Conversion failed when converting the varchar value '" + s + "' to data type bit.");
        }

        private static object ToNumber(string s)
        {
            s = s.Trim();
            if (s == "") return 0L;
            if (long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out long l)) return l;
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double d)) return d;
            throw new SqlError(245, "Conversion failed when converting the varchar value '" + s + "' to a number.");
        }

        private static readonly string[] DateFormats =
        {
            "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss.FFFFFFF",
            "yyyy/MM/dd HH:mm:ss", "yyyy/MM/dd hh:mm tt", "yyyy/MM/dd h:mm tt", "yyyy/MM/dd HH:mm", "yyyy/MM/dd", "yyyy/M/d",
            "HH:mm:ss", "H:mm:ss", "hh:mm:ss tt", "h:mm:ss tt", "hh:mm tt", "h:mm tt", "HH:mm"
        };

        private static DateTime ToDateTime(object v)
        {
            string s = Convert.ToString(v, CultureInfo.InvariantCulture).Trim();
            if (s == "") return new DateTime(1900, 1, 1);
            // Only the formats listed above are read, whatever the language or DATEFORMAT setting,
            // so forms SQL Server also accepts, such as yyyyMMdd, fail with error 241.
            if (DateTime.TryParseExact(s, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.NoCurrentDateDefault, out DateTime t))
                return t.Year == 1 ? new DateTime(1900, 1, 1) + t.TimeOfDay : t;
            throw new SqlError(241, "Conversion failed when converting date and/or time from character string.");
        }

        // ---- Translation to SQLite ----

        /// <summary>
        /// The statement's own tokens in SQLite's spelling: [names] and N'...' unquoted as SQLite
        /// takes them, dbo. dropped, sys.X views, 0x literals, and the T-SQL functions rewritten.
        /// </summary>
        private string Translate(TSqlFragment f, Dictionary<int, (int, string)> overrides = null)
        {
            if (overrides == null && Collector.Wanted(f)) return Special(f);
            return Tokens(f, overrides);
        }

        private string Tokens(TSqlFragment f, Dictionary<int, (int, string)> overrides)
        {
            var special = new Dictionary<int, TSqlFragment>();
            f.Accept(new Collector(special));
            var tokens = f.ScriptTokenStream;
            var sb = new StringBuilder();
            for (int i = f.FirstTokenIndex; i <= f.LastTokenIndex; i++)
            {
                if (overrides != null && overrides.TryGetValue(i, out var o))
                {
                    sb.Append(o.Item2);
                    i = o.Item1;
                    continue;
                }
                if (special.TryGetValue(i, out var node) && node != f && node.LastTokenIndex <= f.LastTokenIndex)
                {
                    sb.Append(Special(node));
                    i = node.LastTokenIndex;
                    continue;
                }
                var t = tokens[i];
                if ((t.TokenType == TSqlTokenType.Identifier || t.TokenType == TSqlTokenType.QuotedIdentifier) &&
                    i + 2 <= f.LastTokenIndex && tokens[i + 1].TokenType == TSqlTokenType.Dot)
                {
                    string schema = t.Text.Trim('[', ']').ToLowerInvariant();
                    if (schema == "dbo") { i++; continue; }
                    if (schema == "sys") { sb.Append("sys_" + tokens[i + 2].Text.Trim('[', ']')); i += 2; continue; }
                }
                switch (t.TokenType)
                {
                    case TSqlTokenType.QuotedIdentifier:
                        sb.Append(t.Text.StartsWith("[") ? Quote(t.Text.Substring(1, t.Text.Length - 2).Replace("]]", "]")) : t.Text);
                        break;
                    case TSqlTokenType.UnicodeStringLiteral:
                        sb.Append(t.Text.Substring(1));
                        break;
                    case TSqlTokenType.HexLiteral:
                        sb.Append("X'" + (t.Text.Length % 2 == 1 ? "0" : "") + t.Text.Substring(2) + "'");
                        break;
                    case TSqlTokenType.SingleLineComment:
                    case TSqlTokenType.MultilineComment:
                        sb.Append(' ');
                        break;
                    case TSqlTokenType.Semicolon:
                        break;
                    default:
                        sb.Append(t.Text);
                        break;
                }
            }
            return sb.ToString();
        }

        private class Collector : TSqlFragmentVisitor
        {
            private readonly Dictionary<int, TSqlFragment> found;
            public Collector(Dictionary<int, TSqlFragment> found) { this.found = found; }

            public static bool Wanted(TSqlFragment node) => node is CastCall || node is ConvertCall ||
                node is FunctionCall f && new[] { "isnull", "len", "object_id", "getdate", "sysutcdatetime" }.Contains(f.FunctionName.Value.ToLowerInvariant());

            public override void Visit(TSqlFragment node)
            {
                if (Wanted(node) && !found.ContainsKey(node.FirstTokenIndex)) found[node.FirstTokenIndex] = node;
            }
        }

        private string Special(TSqlFragment node)
        {
            switch (node)
            {
                case CastCall c: return Conversion(Translate(c.Parameter), c.DataType, null);
                case ConvertCall c: return Conversion(Translate(c.Parameter), c.DataType, c.Style);
                case FunctionCall f:
                    var args = f.Parameters.Select(p => Translate(p)).ToList();
                    switch (f.FunctionName.Value.ToLowerInvariant())
                    {
                        case "isnull": return "ifnull(" + string.Join(", ", args) + ")";
                        case "len": return "length(rtrim(" + args[0] + "))";
                        // Inside translated SQL, getdate() gives whole seconds because SQLite's
                        // datetime() has no fraction, while SQL Server's value carries
                        // milliseconds.
                        case "getdate": return "datetime('now', 'localtime')";
                        case "sysutcdatetime": return "datetime('now')";
                        case "object_id":
                            // OBJECT_ID finds only tables and views, gives their sqlite_master
                            // rowid rather than a SQL Server object id, and ignores a second, type
                            // argument.
                            return "(SELECT rowid FROM main.sqlite_master WHERE type IN ('table', 'view') AND name = " +
                                "replace(replace(replace(replace(" + args[0] + ", 'dbo.', ''), '[', ''), ']', ''), 'DBO.', '') COLLATE NOCASE)";
                    }
                    break;
            }
            return Tokens(node, null);
        }

        private string Conversion(string value, DataTypeReference type, ScalarExpression style)
        {
            var (kind, _) = KindOf(TypeText(type));
            switch (kind)
            {
                case SqlKind.Int: case SqlKind.BigInt: return "CAST((" + value + ") AS INTEGER)";
                case SqlKind.Float: case SqlKind.Decimal: return "CAST((" + value + ") AS REAL)";
                case SqlKind.Bit: return "tsql_bit(" + value + ")";
                case SqlKind.DateTime: return "tsql_datetime(" + value + ")";
                case SqlKind.Binary: return "CAST((" + value + ") AS BLOB)";
            }
            // Of CONVERT's styles, only 108 is honoured, and only for a conversion to text; every
            // other style is ignored.
            if (style is IntegerLiteral s && s.Value == "108") return "tsql_time108(" + value + ")";
            var length = (type as SqlDataTypeReference)?.Parameters.FirstOrDefault() as IntegerLiteral;
            // Without a length the value is not cut, where SQL Server's CAST and CONVERT to char
            // or nvarchar default to 30 characters.
            return length != null ? "substr(CAST((" + value + ") AS TEXT), 1, " + length.Value + ")" : "CAST((" + value + ") AS TEXT)";
        }

        private static string Quote(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";

        // ---- SQLite ----

        private SqliteCommand Command(string sql)
        {
            var cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            if (parameters != null)
                foreach (Match m in Regex.Matches(sql, @"@\w+"))
                {
                    if (cmd.Parameters.Contains(m.Value) || !parameters.TryGetValue(m.Value, out object v)) continue;
                    if (v is DateTime dt) v = dt.ToString("yyyy-MM-dd HH:mm:ss.fff");
                    else if (v is decimal dm) v = (double)dm;
                    else if (v is bool b) v = b ? 1L : 0L;
                    cmd.Parameters.AddWithValue(m.Value, v ?? DBNull.Value);
                }
            return cmd;
        }

        private int NonQuery(string sql)
        {
            try
            {
                using (var cmd = Command(sql)) return cmd.ExecuteNonQuery();
            }
            catch (SqliteException e) { throw Map(e); }
        }

        private object Scalar(string sql)
        {
            try
            {
                using (var cmd = Command(sql)) return cmd.ExecuteScalar();
            }
            catch (SqliteException e) { throw Map(e); }
        }

        /// <summary>SQLite's messages as SQL Server words them, where the program shows them.</summary>
        private static SqlError Map(SqliteException e)
        {
            var m = Regex.Match(e.Message, "no such table: (?:main\\.)?(\\w+)");
            if (m.Success) return new SqlError(208, "Invalid object name '" + m.Groups[1].Value + "'.");
            m = Regex.Match(e.Message, "no such column: ([\\w.]+)");
            if (m.Success) return new SqlError(207, "Invalid column name '" + m.Groups[1].Value + "'.");
            m = Regex.Match(e.Message, "NOT NULL constraint failed: (\\w+)\\.(\\w+)");
            if (m.Success) return new SqlError(515, "Cannot insert the value NULL into column '" + m.Groups[2].Value + "', table '" + m.Groups[1].Value + "'; column does not allow nulls. INSERT fails.");
            // Every UNIQUE failure is reported as a primary key violation, 2627, even for a unique
            // index, for which SQL Server reports 2601.
            if (e.Message.Contains("UNIQUE constraint failed"))
                return new SqlError(2627, "Violation of PRIMARY KEY constraint. Cannot insert duplicate key.", 14);
            m = Regex.Match(e.Message, "^SQLite Error \\d+: '(.*)'\\.$", RegexOptions.Singleline);
            return new SqlError(50000, m.Success ? m.Groups[1].Value : e.Message);
        }
    }
}
