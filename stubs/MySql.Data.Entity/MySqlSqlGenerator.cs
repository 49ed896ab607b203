// Part of the stand-in for the MySQL provider for Entity Framework 6: SQL text for the command
// trees of the program's jobs. Every constant becomes a command parameter.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Linq;
using MySql.Data.MySqlClient;

namespace MySql.Data.Entity
{
    internal class MySqlSqlGenerator
    {
        private static readonly Dictionary<DbExpressionKind, string> Comparisons = new Dictionary<DbExpressionKind, string>
        {
            { DbExpressionKind.Equals, " = " }, { DbExpressionKind.NotEquals, " <> " },
            { DbExpressionKind.LessThan, " < " }, { DbExpressionKind.LessThanOrEquals, " <= " },
            { DbExpressionKind.GreaterThan, " > " }, { DbExpressionKind.GreaterThanOrEquals, " >= " },
        };

        private readonly MySqlCommand command;

        public MySqlSqlGenerator(MySqlCommand command)
        {
            this.command = command;
        }

        public string Generate(DbCommandTree tree)
        {
            // The EDM kinds that the model uses are named as their DbType.
            foreach (var parameter in tree.Parameters)
                command.Parameters.Add(new MySqlParameter { ParameterName = parameter.Key, DbType = (DbType)Enum.Parse(typeof(DbType), ((PrimitiveType)parameter.Value.EdmType).PrimitiveTypeKind.ToString()) });

            switch (tree)
            {
                case DbQueryCommandTree query:
                    return Sql(query.Query);
                case DbFunctionCommandTree function:
                    return "CALL " + Quote(function.EdmFunction.Name) + "(" + string.Join(", ", function.EdmFunction.Parameters.Select(p => "@" + p.Name)) + ")";
                case DbInsertCommandTree insert:
                    var table = Table(insert.Target);
                    var clauses = insert.SetClauses.Cast<DbSetClause>().ToList();
                    var sql = "INSERT INTO " + table + " (" + string.Join(", ", clauses.Select(c => Quote(((DbPropertyExpression)c.Property).Property.Name)))
                        + ") VALUES (" + string.Join(", ", clauses.Select(c => Sql(c.Value))) + ")";
                    if (insert.Returning == null)
                        return sql;
                    // The key is auto_increment: the new row is the one LAST_INSERT_ID() names.
                    var key = ((DbScanExpression)insert.Target.Expression).Target.ElementType.KeyMembers[0].Name;
                    return sql + "; SELECT " + Sql(insert.Returning) + " FROM " + table + " AS " + Quote(insert.Target.VariableName)
                        + " WHERE " + Quote(key) + " = LAST_INSERT_ID()";
                case DbUpdateCommandTree update:
                    return "UPDATE " + Table(update.Target) + " AS " + Quote(update.Target.VariableName) + " SET "
                        + string.Join(", ", update.SetClauses.Cast<DbSetClause>().Select(c => Sql(c.Property) + " = " + Sql(c.Value)))
                        + " WHERE " + Sql(update.Predicate);
            }
            // Delete trees reach this throw, as do expression kinds that Sql doesn't handle; the
            // MySQL provider's generator writes SQL for these too.
            throw new NotSupportedException(tree.CommandTreeKind.ToString());
        }

        private string Sql(DbExpression expression)
        {
            switch (expression)
            {
                case DbScanExpression scan:
                    return "SELECT * FROM " + Quote(scan.Target.Name);
                case DbFilterExpression filter:
                    return "SELECT * FROM " + From(filter.Input) + " WHERE " + Sql(filter.Predicate);
                case DbProjectExpression project:
                    return "SELECT " + Sql(project.Projection) + " FROM " + From(project.Input);
                case DbNewInstanceExpression row:
                    var columns = ((RowType)row.ResultType.EdmType).Properties;
                    return string.Join(", ", row.Arguments.Select((a, i) => Sql(a) + " AS " + Quote(columns[i].Name)));
                case DbLimitExpression limit:
                    return "SELECT * FROM (" + Sql(limit.Argument) + ") AS `Limit` LIMIT " + Sql(limit.Limit);
                case DbPropertyExpression property:
                    return Sql(property.Instance) + "." + Quote(property.Property.Name);
                case DbVariableReferenceExpression variable:
                    return Quote(variable.VariableName);
                case DbComparisonExpression comparison:
                    return "(" + Sql(comparison.Left) + Comparisons[comparison.ExpressionKind] + Sql(comparison.Right) + ")";
                case DbAndExpression and:
                    return "(" + Sql(and.Left) + " AND " + Sql(and.Right) + ")";
                case DbOrExpression or:
                    return "(" + Sql(or.Left) + " OR " + Sql(or.Right) + ")";
                case DbNotExpression not:
                    return "(NOT " + Sql(not.Argument) + ")";
                case DbIsNullExpression isNull:
                    return "(" + Sql(isNull.Argument) + " IS NULL)";
                case DbNullExpression _:
                    return "NULL";
                case DbParameterReferenceExpression parameter:
                    return "@" + parameter.ParameterName;
                case DbConstantExpression constant:
                    var name = "p" + command.Parameters.Count;
                    command.Parameters.AddWithValue(name, constant.Value);
                    return "@" + name;
            }
            throw new NotSupportedException(expression.ExpressionKind.ToString());
        }

        private string From(DbExpressionBinding binding)
        {
            return "(" + Sql(binding.Expression) + ") AS " + Quote(binding.VariableName);
        }

        private static string Table(DbExpressionBinding target)
        {
            return Quote(((DbScanExpression)target.Expression).Target.Name);
        }

        private static string Quote(string name)
        {
            return "`" + name + "`";
        }
    }
}
