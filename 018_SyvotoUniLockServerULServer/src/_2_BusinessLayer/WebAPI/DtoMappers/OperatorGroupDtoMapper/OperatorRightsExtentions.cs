using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.OperatorGroupDtoMapper
{
    /// <summary>
    /// Holds the fixed rights tree as code. Each right is a pair (RightObjectType,
    /// SubRightObjectType). An edge exists only where a block below lists it, so adding a right to
    /// the tree means adding both its parent block entry and, if it has children, its own block.
    /// </summary>
    static class OperatorRightsExtentions
    {
        /// <summary>
        /// Returns true only when child sits exactly one level below parent. The check is not
        /// transitive: the root (0,300) is not a parent of (14,16), even though (300,14) lies
        /// between them. Callers that need ancestors must walk the levels themselves. Any pair not
        /// listed falls through to false, including unknown or default values. No listed pair is
        /// its own parent, so IsParentOf(x, x) is false.
        /// </summary>
        public static bool IsParentOf(this DomOperatorRight parent, DomOperatorRight child)
        {


            // Both sides are compared as ints, so only the underlying enum numbers matter.
            // Renaming enum members leaves the tree unchanged, but renumbering them silently moves
            // or drops edges. Every edge here follows one rule: the child's RightObjectType equals
            // the parent's SubRightObjectType. For example, parent (300,14) has child (14,16), and
            // parent (311,50) has child (50,16).
            if (parent.RightObjectType == 0 && (int)parent.SubRightObjectType == 300)
            {
                // These are the root's direct children, all of type 300. Some of them, such as
                // (300,46), (300,60), (300,200), (300,314), (300,84), (300,102), (300,331),
                // (300,69) and (300,342), have no block of their own below. They are therefore
                // leaves, and IsParentOf with one of them as parent always returns false.
                if ((int)child.RightObjectType == 300 && (int)child.SubRightObjectType == 14)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 300 && (int)child.SubRightObjectType == 15)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 300 && (int)child.SubRightObjectType == 10)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 300 && (int)child.SubRightObjectType == 24)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 300 && (int)child.SubRightObjectType == 7)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 300 && (int)child.SubRightObjectType == 13)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 300 && (int)child.SubRightObjectType == 1)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 300 && (int)child.SubRightObjectType == 40)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 300 && (int)child.SubRightObjectType == 21)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 300 && (int)child.SubRightObjectType == 86)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 300 && (int)child.SubRightObjectType == 94)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 300 && (int)child.SubRightObjectType == 107)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 300 && (int)child.SubRightObjectType == 27)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 300 && (int)child.SubRightObjectType == 57)
                {
                    return true;
                }

                // (300,311) has no children of type 300-style leaves. Its three children (311,50),
                // (311,70) and (311,76) each open a further level, so this branch is four levels
                // deep and reaches down to (341,*).
                if ((int)child.RightObjectType == 300 && (int)child.SubRightObjectType == 311)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 300 && (int)child.SubRightObjectType == 46)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 300 && (int)child.SubRightObjectType == 60)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 300 && (int)child.SubRightObjectType == 200)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 300 && (int)child.SubRightObjectType == 210)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 300 && (int)child.SubRightObjectType == 314)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 300 && (int)child.SubRightObjectType == 84)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 300 && (int)child.SubRightObjectType == 102)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 300 && (int)child.SubRightObjectType == 331)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 300 && (int)child.SubRightObjectType == 69)
                {
                    return true;
                }

                // (300,342) and (300,69) are distinct from (341,342) and (341,69) further down. A
                // right is identified by the whole pair, so the same sub-type under a different
                // type is a different node with a different parent.
                if ((int)child.RightObjectType == 300 && (int)child.SubRightObjectType == 342)
                {
                    return true;
                }
            }


            // The parent blocks are mutually exclusive, because no parent pair appears twice.
            // Their order therefore does not affect the result; each block only returns true or
            // falls through.
            if ((int)parent.RightObjectType == 300 && (int)parent.SubRightObjectType == 14)
            {
                // Sub-types 301, 302 and 303 recur as children under many second-level parents.
                // They are told apart only by the child's type, for example (14,301) versus
                // (15,301).
                if ((int)child.RightObjectType == 14 && (int)child.SubRightObjectType == 301)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 14 && (int)child.SubRightObjectType == 16)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 14 && (int)child.SubRightObjectType == 17)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 14 && (int)child.SubRightObjectType == 18)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 14 && (int)child.SubRightObjectType == 19)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 14 && (int)child.SubRightObjectType == 1)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 14 && (int)child.SubRightObjectType == 302)
                {
                    return true;
                }
            }

            if ((int)parent.RightObjectType == 300 && (int)parent.SubRightObjectType == 15)
            {
                if ((int)child.RightObjectType == 15 && (int)child.SubRightObjectType == 301)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 15 && (int)child.SubRightObjectType == 19)
                {
                    return true;
                }

                // Here 14 is a sub-type under type 15, giving the pair (15,14). This is unrelated
                // to the second-level right (300,14) and is not matched by its block.
                if ((int)child.RightObjectType == 15 && (int)child.SubRightObjectType == 14)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 15 && (int)child.SubRightObjectType == 303)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 15 && (int)child.SubRightObjectType == 302)
                {
                    return true;
                }

            }

            if ((int)parent.RightObjectType == 300 && (int)parent.SubRightObjectType == 10)
            {
                if ((int)child.RightObjectType == 10 && (int)child.SubRightObjectType == 301)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 10 && (int)child.SubRightObjectType == 9)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 10 && (int)child.SubRightObjectType == 13)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 10 && (int)child.SubRightObjectType == 7)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 10 && (int)child.SubRightObjectType == 303)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 10 && (int)child.SubRightObjectType == 302)
                {
                    return true;
                }

            }

            if ((int)parent.RightObjectType == 300 && (int)parent.SubRightObjectType == 24)
            {
                if ((int)child.RightObjectType == 24 && (int)child.SubRightObjectType == 301)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 24 && (int)child.SubRightObjectType == 304)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 24 && (int)child.SubRightObjectType == 13)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 24 && (int)child.SubRightObjectType == 7)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 24 && (int)child.SubRightObjectType == 303)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 24 && (int)child.SubRightObjectType == 302)
                {
                    return true;
                }
            }

            if ((int)parent.RightObjectType == 300 && (int)parent.SubRightObjectType == 7)
            {
                if ((int)child.RightObjectType == 7 && (int)child.SubRightObjectType == 8)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 7 && (int)child.SubRightObjectType == 305)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 7 && (int)child.SubRightObjectType == 303)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 7 && (int)child.SubRightObjectType == 302)
                {
                    return true;
                }
            }

            if ((int)parent.RightObjectType == 300 && (int)parent.SubRightObjectType == 13)
            {
                if ((int)child.RightObjectType == 13 && (int)child.SubRightObjectType == 301)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 13 && (int)child.SubRightObjectType == 9)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 13 && (int)child.SubRightObjectType == 119)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 13 && (int)child.SubRightObjectType == 303)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 13 && (int)child.SubRightObjectType == 302)
                {
                    return true;
                }
            }

            if ((int)parent.RightObjectType == 300 && (int)parent.SubRightObjectType == 1)
            {
                if ((int)child.RightObjectType == 1 && (int)child.SubRightObjectType == 301)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 1 && (int)child.SubRightObjectType == 307)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 1 && (int)child.SubRightObjectType == 308)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 1 && (int)child.SubRightObjectType == 25)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 1 && (int)child.SubRightObjectType == 40)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 1 && (int)child.SubRightObjectType == 303)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 1 && (int)child.SubRightObjectType == 14)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 1 && (int)child.SubRightObjectType == 5)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 1 && (int)child.SubRightObjectType == 3)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 1 && (int)child.SubRightObjectType == 4)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 1 && (int)child.SubRightObjectType == 302)
                {
                    return true;
                }

            }

            if ((int)parent.RightObjectType == 300 && (int)parent.SubRightObjectType == 40)
            {
                if ((int)child.RightObjectType == 40 && (int)child.SubRightObjectType == 301)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 40 && (int)child.SubRightObjectType == 43)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 40 && (int)child.SubRightObjectType == 64)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 40 && (int)child.SubRightObjectType == 303)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 40 && (int)child.SubRightObjectType == 302)
                {
                    return true;
                }
            }

            if ((int)parent.RightObjectType == 300 && (int)parent.SubRightObjectType == 21)
            {
                if ((int)child.RightObjectType == 21 && (int)child.SubRightObjectType == 301)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 21 && (int)child.SubRightObjectType == 309)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 21 && (int)child.SubRightObjectType == 1)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 21 && (int)child.SubRightObjectType == 302)
                {
                    return true;
                }
            }

            if ((int)parent.RightObjectType == 300 && (int)parent.SubRightObjectType == 86)
            {
                if ((int)child.RightObjectType == 86 && (int)child.SubRightObjectType == 301)
                {
                    return true;
                }
            }

            if ((int)parent.RightObjectType == 300 && (int)parent.SubRightObjectType == 94)
            {
                if ((int)child.RightObjectType == 94 && (int)child.SubRightObjectType == 301)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 94 && (int)child.SubRightObjectType == 302)
                {
                    return true;
                }
            }

            if ((int)parent.RightObjectType == 300 && (int)parent.SubRightObjectType == 107)
            {
                if ((int)child.RightObjectType == 107 && (int)child.SubRightObjectType == 301)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 107 && (int)child.SubRightObjectType == 1)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 107 && (int)child.SubRightObjectType == 337)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 107 && (int)child.SubRightObjectType == 336)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 107 && (int)child.SubRightObjectType == 303)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 107 && (int)child.SubRightObjectType == 302)
                {
                    return true;
                }
            }

            if ((int)parent.RightObjectType == 300 && (int)parent.SubRightObjectType == 27)
            {
                if ((int)child.RightObjectType == 27 && (int)child.SubRightObjectType == 301)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 27 && (int)child.SubRightObjectType == 310)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 27 && (int)child.SubRightObjectType == 302)
                {
                    return true;
                }
            }

            if ((int)parent.RightObjectType == 300 && (int)parent.SubRightObjectType == 57)
            {
                if ((int)child.RightObjectType == 57 && (int)child.SubRightObjectType == 301)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 57 && (int)child.SubRightObjectType == 19)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 57 && (int)child.SubRightObjectType == 303)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 57 && (int)child.SubRightObjectType == 302)
                {
                    return true;
                }
            }

            // Unlike its siblings, this block lists no (311,301), (311,302) or (311,303) children.
            // Only the three sub-groups below it are accepted.
            if ((int)parent.RightObjectType == 300 && (int)parent.SubRightObjectType == 311)
            {
                if ((int)child.RightObjectType == 311 && (int)child.SubRightObjectType == 50)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 311 && (int)child.SubRightObjectType == 70)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 311 && (int)child.SubRightObjectType == 76)
                {
                    return true;
                }
            }

            // Third-level blocks start here. Their parents have type 311 or 76 rather than 300, so
            // they are reached only through (300,311).
            if ((int)parent.RightObjectType == 311 && (int)parent.SubRightObjectType == 50)
            {
                if ((int)child.RightObjectType == 50 && (int)child.SubRightObjectType == 16)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 50 && (int)child.SubRightObjectType == 65)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 50 && (int)child.SubRightObjectType == 66)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 50 && (int)child.SubRightObjectType == 67)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 50 && (int)child.SubRightObjectType == 56)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 50 && (int)child.SubRightObjectType == 98)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 50 && (int)child.SubRightObjectType == 124)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 50 && (int)child.SubRightObjectType == 123)
                {
                    return true;
                }
            }

            if ((int)parent.RightObjectType == 311 && (int)parent.SubRightObjectType == 70)
            {
                if ((int)child.RightObjectType == 70 && (int)child.SubRightObjectType == 71)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 70 && (int)child.SubRightObjectType == 72)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 70 && (int)child.SubRightObjectType == 73)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 70 && (int)child.SubRightObjectType == 90)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 70 && (int)child.SubRightObjectType == 74)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 70 && (int)child.SubRightObjectType == 75)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 70 && (int)child.SubRightObjectType == 92)
                {
                    return true;
                }
            }

            // (76,341) is both a child here and a parent in the next block. It is the only
            // fourth-level parent.
            if ((int)parent.RightObjectType == 311 && (int)parent.SubRightObjectType == 76)
            {
                if ((int)child.RightObjectType == 76 && (int)child.SubRightObjectType == 77)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 76 && (int)child.SubRightObjectType == 101)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 76 && (int)child.SubRightObjectType == 78)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 76 && (int)child.SubRightObjectType == 79)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 76 && (int)child.SubRightObjectType == 80)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 76 && (int)child.SubRightObjectType == 81)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 76 && (int)child.SubRightObjectType == 341)
                {
                    return true;
                }
            }

            // The deepest level in the table. IsParentOf((311,76), (341,342)) is false because
            // that relation skips a level; only (76,341) is accepted as the parent.
            if ((int)parent.RightObjectType == 76 && (int)parent.SubRightObjectType == 341)
            {
                if ((int)child.RightObjectType == 341 && (int)child.SubRightObjectType == 342)
                {
                    return true;
                }

                if ((int)child.RightObjectType == 341 && (int)child.SubRightObjectType == 69)
                {
                    return true;
                }
            }

            // (300,210) is listed here as a parent although (300,210) is also a root child, so it
            // is an inner node, not a leaf.
            if ((int)parent.RightObjectType == 300 && (int)parent.SubRightObjectType == 210)
            {
                // The child (210,210) has equal type and sub-type. It still follows the rule that
                // the child's type equals the parent's sub-type, and since no block uses (210,210)
                // as a parent, it has no children.
                if ((int)child.RightObjectType == 210 && (int)child.SubRightObjectType == 210)
                {
                    return true;
                }
                if ((int)child.RightObjectType == 210 && (int)child.SubRightObjectType == 315)
                {
                    return true;
                }
            }

            // Reached for every pair not listed above. This covers mismatched types, unknown
            // values, reversed arguments (child passed as parent) and relations more than one
            // level apart.
            return false;
        }
    }

}
