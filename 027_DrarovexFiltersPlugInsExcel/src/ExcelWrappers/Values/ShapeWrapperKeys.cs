using System;

namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers.Values
{
    /// <summary>
    /// Sort key of a shape or cell in a ShapeWrapperCollection. Each subclass compares two
    /// positions in one reading order; equal positions fall back to the original collection
    /// index, so no two keys are equal.
    /// </summary>
    internal abstract class ShapeWrapperKey : IComparable
    {
        protected ShapeWrapper mShapeWrapper;

        protected ShapeWrapperKey(ShapeWrapper shapeWrapper)
        {
            mShapeWrapper = shapeWrapper;
        }

        protected abstract int CompareTo(ShapeWrapperKey other);

        int IComparable.CompareTo(object obj)
        {
            ShapeWrapperKey other = (ShapeWrapperKey)obj;
            int result = CompareTo(other);
            if (result == 0)
            {
                result = mShapeWrapper.OriginalCollectionIndex.CompareTo(other.mShapeWrapper.OriginalCollectionIndex);
            }
            return result;
        }

        internal double Top { get { return mShapeWrapper.Top; } }
        internal double Left { get { return mShapeWrapper.Left; } }
        internal double Right { get { return mShapeWrapper.Left + mShapeWrapper.Width; } }
    }

    /// <summary>Rows from the top, each row from the left.</summary>
    internal class ShapeWrapperKeyTopLeftBottomRightByRow : ShapeWrapperKey
    {
        internal ShapeWrapperKeyTopLeftBottomRightByRow(ShapeWrapper shapeWrapper) : base(shapeWrapper) { }

        protected override int CompareTo(ShapeWrapperKey other)
        {
            int result = Top.CompareTo(other.Top);
            return result != 0 ? result : Left.CompareTo(other.Left);
        }
    }

    /// <summary>Rows from the top, each row from the right.</summary>
    internal class ShapeWrapperKeyTopRightBottomLeftByRow : ShapeWrapperKey
    {
        internal ShapeWrapperKeyTopRightBottomLeftByRow(ShapeWrapper shapeWrapper) : base(shapeWrapper) { }

        protected override int CompareTo(ShapeWrapperKey other)
        {
            int result = Top.CompareTo(other.Top);
            return result != 0 ? result : other.Right.CompareTo(Right);
        }
    }

    /// <summary>Columns from the left, each column from the top.</summary>
    internal class ShapeWrapperKeyTopLeftBottomRightByCol : ShapeWrapperKey
    {
        internal ShapeWrapperKeyTopLeftBottomRightByCol(ShapeWrapper shapeWrapper) : base(shapeWrapper) { }

        protected override int CompareTo(ShapeWrapperKey other)
        {
            int result = Left.CompareTo(other.Left);
            return result != 0 ? result : Top.CompareTo(other.Top);
        }
    }

    /// <summary>Columns from the right, each column from the top.</summary>
    internal class ShapeWrapperKeyTopRightBottomLeftByCol : ShapeWrapperKey
    {
        internal ShapeWrapperKeyTopRightBottomLeftByCol(ShapeWrapper shapeWrapper) : base(shapeWrapper) { }

        protected override int CompareTo(ShapeWrapperKey other)
        {
            int result = other.Right.CompareTo(Right);
            return result != 0 ? result : Top.CompareTo(other.Top);
        }
    }

    /// <summary>The nodes of a diagram keep the diagram's own order.</summary>
    internal class ShapeWrappersInDiagramKey : ShapeWrapperKey
    {
        internal ShapeWrappersInDiagramKey(ShapeWrapper shapeWrapper) : base(shapeWrapper) { }

        protected override int CompareTo(ShapeWrapperKey other)
        {
            return 0;
        }
    }
}
