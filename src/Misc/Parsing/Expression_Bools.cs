/*
 * Defines boolean nodes of the expression tree, each holding a value fixed at construction and
 * reported with TypeCode.Boolean. BoolExpr takes its value directly, from a copy, or by comparing
 * two expressions. IsOfExpr gets its value from an IsOfDel call on the string values of two
 * StringExpr operands.
 */
using System;
using Misc.Parsing;
using Misc.Text;

namespace Misc.Parsing {
    internal class BoolExpr : Expression {
        private bool val;
        #region - constructors -
        internal BoolExpr(RootExpression rx, bool val)
            : base(rx) {
            this.val = val;
        }
        internal BoolExpr(BoolExpr expr)
            : base(expr.Rx) {
            this.val = expr.val;
        }
        /// <summary>
        /// Equality is decided by left.IsEqualTo, so the left operand's type chooses the
        /// comparison; any operator other than Equals or NotEquals leaves the value false.
        /// </summary>
        internal BoolExpr(Expression left, Operator op, Expression right)
            : base(left.Rx) {
            bool areEqual = left.IsEqualTo(right);
            switch (op) {
                case Operator.Equals: this.val = areEqual; break;
                case Operator.NotEquals: this.val = !areEqual; break;
            }
        }
        #endregion - constructors -
        internal override System.TypeCode getTypeCode() { return TypeCode.Boolean; }
        #region - properties -
        internal override object getExternalValue() { return this.val; }
        protected bool Val {
            get { return this.val; }
        }
        #endregion - properties -
        #region - methods -
        internal override bool IsEqualTo(Expression rhs) {
            // The cast throws InvalidCastException when rhs is not a BoolExpr.
            bool rhsVal = ((BoolExpr)rhs).val;
            return this.val == rhsVal;
        }
        #endregion - methods -
    }
    internal class IsOfExpr : BoolExpr {
        #region - constructors -
        internal IsOfExpr(RootExpression rx, bool val)
            : base(rx, val) {
        }
        internal IsOfExpr(IsOfExpr expr)
            : base(expr.Rx, expr.Val) {
        }
        internal IsOfExpr(StringExpr left, StringExpr right, IsOfDel isOfDel)
            : base(left.Rx, isOfDel(left.getStringValue(), right.getStringValue())) {
        }
        #endregion - constructors -
    }
}
