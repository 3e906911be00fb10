/*
 * Hides log items of disabled categories (normal, warning, error) in a binding source of
 * LogFileItemView. GetFilter builds a LINQ expression from the enabled flags, and GetValidItem
 * walks the items to find the first one that passes. An item is kept if its object type passes the
 * object-type test. Otherwise its result code decides, through three fixed lists of result codes,
 * one per category. The same three lists appear in GetValidItem and GetResultConditions and must
 * be kept identical.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Objects;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.BindingSources.Filtering;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.LogFile.Contents;
using Syvoto.UniLock.Common.Types.Web;

namespace Syvoto.UniLock.AdgangsEditor.LogFile
{
    /// <summary>
    /// The filter expression works on KeyValuePair&lt;long, LogFileItemView&gt; entries, so every
    /// built expression starts from the pair's Value.
    /// </summary>
    public class LogFileImportFiltering : BindingSourceFiltering<LogFileImportFilteringSetup, LogFileItemView,
        Expression<Func<KeyValuePair<long, LogFileItemView>, bool>>>
    {
        public LogFileImportFiltering(bool normalLogs, bool warningLogs, bool errorLogs) :
            base(new LogFileImportFilteringSetup(normalLogs, warningLogs, errorLogs))
        {
        }

        /// <summary>
        /// Reads items in order and skips any whose result code belongs to a disabled category. It
        /// stops at the first item not skipped, when GetNextItem yields nothing, or after
        /// bindingSource.Count reads. The return value is the last item read.
        /// </summary>
        protected override LogFileItemView GetValidItem(BindingSource bindingSource)
        {
            LogFileItemView validItem = null;

            try
            {
                BindingSourceItems items = new BindingSourceItems(bindingSource);

                // index counts reads only, so the loop can never run more than bindingSource.Count
                // times.
                int index = 0;
                bool moveNext = true;
                while (moveNext)
                {
                    moveNext = false;
                    if (items.GetNextItem(out validItem))
                    {
                        // The result code drives the checks below; each category's codes must
                        // match the lists in GetResultConditions.
                        LogFileItemResult result = validItem.GetItem().Result.Value;

                        if (!m_FilterSetup.NormalLogs)
                        {
                            if (result == LogFileItemResult.IMPORT_STARTED ||
                                result == LogFileItemResult.IMPORT_FINISHED ||
                                result == LogFileItemResult.UPLOAD_NEW_CONFIGURATION_TO_DEVICES_FROM_LIST ||
                                result == LogFileItemResult.ASSIGN_NEW_REALTIME_EVENTS_TO_DEVICES)
                            {
                                moveNext = true;
                            }
                        }

                        // The !moveNext guard stops later checks once an item is already marked
                        // for skipping.
                        if (!moveNext && !m_FilterSetup.WarningLogs)
                        {
                            if (result == LogFileItemResult.TOO_MANY_GROUPS ||
                                result == LogFileItemResult.TOO_MANY_ACCESSPERMISSIONS)
                            {
                                moveNext = true;
                            }
                        }

                        if (!moveNext && !m_FilterSetup.ErrorLogs)
                        {
                            if (result == LogFileItemResult.UNKNOWN_DOOR_PREFIX || 
                                result == LogFileItemResult.UNKNOWN_DOORGROUP ||
                                result == LogFileItemResult.UNKNOWN_ACCESSPERMISSION ||
                                result == LogFileItemResult.UNKNOWN_COMMUNICATOR ||
                                result == LogFileItemResult.UNKNOWN_ACCESSCONTROLLER
                                )
                            {
                                moveNext = true;
                            }
                        }
                    }

                    if ((++index) >= bindingSource.Count)
                    {
                        // Specifies that there are no more logs to move to
                        // and that the while loop will exit
                        moveNext = false;
                    }
                }
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError("LogFileImportFiltering::GetValidItem  Exception  {0}", e.ToString());
            }

            return validItem;
        }

        protected override Expression<Func<KeyValuePair<long, LogFileItemView>, bool>> GetFilter()
        {
            try
            {
                if (m_FilterSetup.NormalLogs && m_FilterSetup.WarningLogs && m_FilterSetup.ErrorLogs)
                {
                    // No filtering needed - include all items
                    return null;
                }

                // The lambda parameter is named "item"; all sub-expressions below are built on it.
                ParameterExpression pe = Expression.Parameter(typeof(KeyValuePair<long, LogFileItemView>), "item");
                MethodCallExpression itemExpr = GetItem(pe);
                Expression objectTypeFilter = GetObjectTypeFilter(itemExpr);
                Expression result = GetResult(itemExpr);
                Dictionary<List<LogFileItemResult>, bool> resultConditions = GetResultConditions();
                Expression resultFilter = GetResultFilter(result, resultConditions);

                // Joined with Or, so an item that passes the object-type test is kept whatever its
                // result code.
                resultFilter = AddExpression(objectTypeFilter, resultFilter, LogicOperator.Or);

                return Expression.Lambda<Func<KeyValuePair<long, LogFileItemView>, bool>>(resultFilter, new[] { pe });
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError("LogFileImportFiltering::GetFilter  Exception  {0}", e.ToString());
            }

            return null;
        }

        /// <summary>
        /// Builds item.Value.GetItem(). The property and method are looked up by name through
        /// ObjectUtils, so renaming Value or GetItem breaks the filter at run time, not at compile
        /// time.
        /// </summary>
        private static MethodCallExpression GetItem(ParameterExpression keyValuePairExpr)
        {
            PropertyInfo propertyInfo = ObjectUtils.GetPropertyInfo<KeyValuePair<long, LogFileItemView>>("Value");
            MemberExpression valueExpr = Expression.Property(keyValuePairExpr, propertyInfo);
            MethodInfo methodInfo = ObjectUtils.GetMethodInfo<LogFileItemView>("GetItem");

            return Expression.Call(valueExpr, methodInfo);
        }

        private static Expression GetObjectTypeFilter(MethodCallExpression itemExpr)
        {
            PropertyInfo propertyInfo = ObjectUtils.GetPropertyInfo<LogFileItem>("ObjectType");
            MemberExpression objectTypeExpr = Expression.Property(itemExpr, propertyInfo);
            Expression includedSimpleItems = GetIncludedSimpleObjectTypeItems(objectTypeExpr);
            Expression includedExtendedItems = GetIncludedExtendedObjectTypeItems(itemExpr, objectTypeExpr);

            // Expression.OrElse short-circuits, so the extended side is evaluated only for items
            // that are not plain field objects.
            return Expression.OrElse(includedSimpleItems, includedExtendedItems);
        }

        /// <summary>
        /// TypeEqual tests the exact runtime type, so only objects whose type is exactly
        /// LogFileFieldObject match, not types derived from it.
        /// </summary>
        private static Expression GetIncludedSimpleObjectTypeItems(MemberExpression objectTypeExpr)
        {
            ConstantExpression trueConstExpr = Expression.Constant(true);
            TypeBinaryExpression noConfigTypeExpr = Expression.TypeEqual(objectTypeExpr, typeof(LogFileFieldObject));

            // (true == TypeEqual(((LogFileItem)item.Value.GetItem()).ObjectType, LogFileFieldObject))
            return Expression.Equal(trueConstExpr, noConfigTypeExpr);
        }

        /// <summary>
        /// Expression.Or on two booleans evaluates both sides, so the Function comparison is always
        /// evaluated for extended items. An extended item is kept if its category is not OBJECT, or
        /// if its function is CONFIGURATION_DOORGROUP.
        /// </summary>
        private static Expression GetIncludedExtendedObjectTypeItems(MethodCallExpression itemExpr, MemberExpression objectTypeExpr)
        {
            // Casts ObjectType to the extended type; plain field objects never reach this side,
            // because the OrElse above short-circuits for them.
            UnaryExpression noConfigItemExpr = Expression.Convert(Expression.Property(Expression.Property(Expression.Convert(objectTypeExpr, typeof(LogFileFieldObjectExtended)), typeof(LogFileFieldObjectExtended).GetProperty("ObjectCatagory")), typeof(ValueTextPair).GetProperty("Value")), typeof(LogFileObjectCatagory));
            ConstantExpression noConfigTypeExpr = Expression.Constant(LogFileObjectCatagory.OBJECT, typeof(LogFileObjectCatagory));
            BinaryExpression noConfigExpr = Expression.NotEqual(noConfigItemExpr, noConfigTypeExpr);
            PropertyInfo propertyInfo = ObjectUtils.GetPropertyInfo<LogFileItem>("Function");
            UnaryExpression funcExpr = Expression.Convert(Expression.Property(Expression.Property(itemExpr, propertyInfo), typeof(ValueTextPair).GetProperty("Value")), typeof(LogFileItemFunction));
            ConstantExpression groupConstExpr = Expression.Constant(LogFileItemFunction.CONFIGURATION_DOORGROUP, typeof(LogFileItemFunction));
            BinaryExpression groupAssignmentExpr = Expression.Equal(funcExpr, groupConstExpr);

            // (((LogFileFieldObjectExtended)item.Value.GetItem().ObjectType).ObjectCatagory.Value != LogFileObjectCatagory.OBJECT) | (item.Value.GetItem().Function.Value == CONFIGURATION_DOORGROUP)
            return Expression.Or(noConfigExpr, groupAssignmentExpr);
        }

        /// <summary>
        /// Yields the item's Result value cast to LogFileItemResult, so it can be compared with
        /// enum constants.
        /// </summary>
        private static Expression GetResult(MethodCallExpression itemExpr)
        {
            PropertyInfo propertyInfo = ObjectUtils.GetPropertyInfo<LogFileItem>("Result");
            MemberExpression resultExpr = Expression.Property(itemExpr, propertyInfo);
            propertyInfo = ObjectUtils.GetPropertyInfo<ValueTextPair>("Value");

            return Expression.Convert(Expression.Property(resultExpr, propertyInfo), typeof(LogFileItemResult));
        }

        /// <summary>
        /// Starts from null and folds in one comparison per listed result code. The base class
        /// picks the comparison operator and the joining operator from the category's enabled flag
        /// (condition.Value), so enabled and disabled categories combine differently. Returns null
        /// only if every list is empty.
        /// </summary>
        private static Expression GetResultFilter(Expression resultExpr, Dictionary<List<LogFileItemResult>, bool> conditions)
        {
            Expression expression = null;

            foreach (KeyValuePair<List<LogFileItemResult>, bool> condition in conditions)
            {
                foreach (LogFileItemResult result in condition.Key)
                {
                    ConstantExpression constExpr = Expression.Constant(result, typeof(LogFileItemResult));
                    Expression resultCondition = GetCompareExpression(resultExpr, constExpr, GetCompareOperator(condition.Value));

                    expression = AddExpression(expression, resultCondition, GetLogicOperator(condition.Value));
                }
            }

            return expression;
        }

        /// <summary>
        /// The list objects are only enumerated and never looked up as keys, so the dictionary acts
        /// as a list of (result codes, enabled flag) pairs.
        /// </summary>
        private Dictionary<List<LogFileItemResult>, bool> GetResultConditions()
        {
            Dictionary<List<LogFileItemResult>, bool> conditions = new Dictionary<List<LogFileItemResult>, bool>
            {
                { new List<LogFileItemResult> {
                    LogFileItemResult.IMPORT_STARTED,
                    LogFileItemResult.IMPORT_FINISHED,
                    LogFileItemResult.UPLOAD_NEW_CONFIGURATION_TO_DEVICES_FROM_LIST,
                    LogFileItemResult.ASSIGN_NEW_REALTIME_EVENTS_TO_DEVICES},
                    m_FilterSetup.NormalLogs },
                { new List<LogFileItemResult> {
                    LogFileItemResult.TOO_MANY_GROUPS,
                    LogFileItemResult.TOO_MANY_ACCESSPERMISSIONS },
                    m_FilterSetup.WarningLogs },
                { new List<LogFileItemResult> {
                    LogFileItemResult.UNKNOWN_DOOR_PREFIX,
                    LogFileItemResult.UNKNOWN_DOORGROUP,
                    LogFileItemResult.UNKNOWN_ACCESSPERMISSION,
                    LogFileItemResult.UNKNOWN_COMMUNICATOR,
                    LogFileItemResult.UNKNOWN_ACCESSCONTROLLER },
                    m_FilterSetup.ErrorLogs }
            };

            return conditions;
        }
    }
}
