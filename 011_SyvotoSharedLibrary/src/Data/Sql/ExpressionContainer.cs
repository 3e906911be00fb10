/*
 * Groups expressions into a tree. Each container has its own list of ExpressionBase values, a
 * BooleanPrefix for how the group binds to what precedes it, a Brackets flag, and child
 * containers. Every container gets a fresh GUID name at construction. AddNestedExpression uses
 * that name as an address to attach a child somewhere below this node.
 */
namespace Syvoto.SharedLibrary.Data.Sql
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Linq;

    [Serializable]
    public class ExpressionContainer
    {
        #region [ data member ]

        /// <summary>
        /// Name is a fresh GUID string, and TargetName is main_exp, both set by Initalize.
        /// </summary>
        private SubExpressionPathInfo m_Path;
        private List<ExpressionContainer> m_NestedExpressions;

        #endregion

        #region [ properties ]

        public ExpressionBindingType BooleanPrefix { get; set; }

        public List<ExpressionBase> Values { get; set; }

        public Boolean Brackets { get; set; }

        public Boolean HasExpressions { get { return Values.Count > 0; } }

        public Boolean HasSubExpressions { get { return m_NestedExpressions.Count > 0; } }

        public SubExpressionPathInfo PathInformation { get { return m_Path; } }

        #endregion

        #region [ constructor ]

        public ExpressionContainer()
        {
            this.Initalize(ExpressionBindingType.NOBINDING);
        }

        public ExpressionContainer(ExpressionBindingType bindingPrefix)
        {
            this.Initalize(bindingPrefix);
        }

        /// <summary>
        /// Replaces the list created by Initalize with a new list copied from the arguments.
        /// </summary>
        public ExpressionContainer(ExpressionBindingType booleanPrefix, params ExpressionBase[] value)
        {
            this.Initalize(booleanPrefix);
            this.Values = value.ToList();
        }

        /// <summary>
        /// Appends to the empty list created by Initalize.
        /// </summary>
        public ExpressionContainer(List<Expression> values, ExpressionBindingType booleanPrefix)
        {
            this.Initalize(booleanPrefix);
            this.Values.AddRange(values);
        }

        #endregion

        #region [ methods ]

        /// <summary>
        /// Every constructor runs this first, so Values and the child list are never null after
        /// construction unless Values is reassigned through its setter.
        /// </summary>
        private void Initalize(ExpressionBindingType prefix)
        {
            m_Path = new SubExpressionPathInfo(Guid.NewGuid().ToString(), SubExpressionPathInfo.MAIN_EXPREESION_ID);
            m_NestedExpressions = new List<ExpressionContainer>();
            this.Values = new List<ExpressionBase>();
            this.BooleanPrefix = prefix;
        }

        public void AddNestedExpression(ExpressionContainer expression)
        {
            this.AddNestedExpression(expression, SubExpressionPathInfo.MAIN_EXPREESION_ID);
        }

        /// <summary>
        /// The id is lower-cased before comparison. GUID names from Guid.ToString are already
        /// lower-case hex, so mixed-case ids still match.
        /// </summary>
        public void AddNestedExpression(ExpressionContainer subExp, string id)
        {
            id = id.ToLower();

            // add
            if (m_NestedExpressions.Count == 0 || id == "main_exp")
            {
                m_NestedExpressions.Add(subExp);
                return;
            }

            // An id matching this container's own name also attaches the child here.
            if (this.PathInformation.Name == id)
            {
                m_NestedExpressions.Add(subExp);
                return;
            }

            // Otherwise every child is visited. A child whose name matches receives subExp, and
            // any child with children of its own is searched recursively. The loop does not stop
            // at the first match.
            if (m_NestedExpressions.Count > 0)
               for (int  i =0;i <m_NestedExpressions.Count ;i++)
               {
                   if (m_NestedExpressions[i].PathInformation.Name == id)
                   {
                       m_NestedExpressions[i].AddNestedExpression(subExp, id);
                   }
                   else if (m_NestedExpressions[i].m_NestedExpressions.Count > 0)
                   {
                       m_NestedExpressions[i].AddNestedExpression(subExp, id);
                   }
               }
        }

        #endregion

        /// <summary>
        /// Name identifies a container, and TargetName records its placement, with main_exp
        /// standing for the top level.
        /// </summary>
        public sealed class SubExpressionPathInfo
        {
            #region [ constants ]

            public const string MAIN_EXPREESION_ID = "main_exp";

            #endregion

            public string Name { get; set; }

            public string TargetName { get; set; }

            public SubExpressionPathInfo(string name, string targetExpression)
            {
                this.Name = name;
                this.TargetName = targetExpression;
            }

            public static SubExpressionPathInfo CreateForMainExpression(string name)
            {
                return new SubExpressionPathInfo(name, SubExpressionPathInfo.MAIN_EXPREESION_ID);
            }

            public override string ToString()
            {
                return String.Format("Name: {0} - placement : {1}", Name, TargetName);
            }
        }
    }
}
