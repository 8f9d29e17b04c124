/*
 * Steps a grid PropertyEnumerator through properties in the order of the provider's list of
 * property IDs, not the grid's own order. _ndxPrev is the index of the last ID consumed. Each
 * Advance takes the next ID and scans the grid from its first property to find it. AdvanceTo
 * restarts from the beginning and advances until the wanted ID is reached.
 */
using System.Collections.Generic;
using VisualHint.SmartPropertyGrid;

namespace SmartPropertyGridExtendedLib
{
    class PropertyAdvancer
    {
        private int _ndxEnd;
        private readonly PropertyProcessingOrderProvider _Provider;
        private List<int> processingOrder = new List<int>();
        private int _ndxPrev = -1;

        /// <summary>
        /// The list reference is taken from the provider once and its count is fixed here, so
        /// entries added to the list later are never reached.
        /// </summary>
        public PropertyAdvancer(PropertyProcessingOrderProvider provider)
        {
            _Provider = provider;
            processingOrder = provider._ProcessingOrderByID;
            _ndxEnd = processingOrder.Count;
            Reset();
        }

        public bool AtEnd()
        {
            return _ndxPrev + 1 >= _ndxEnd;
        }

        public void Reset()
        {
            _ndxPrev = -1;
        }

        /// <summary>
        /// Returns the right bound when id is not in the order. Each step rescans the grid, so the
        /// cost grows with both the order length and the grid size.
        /// </summary>
        public PropertyEnumerator AdvanceTo(PropertyGrid pg, int id)
        {
            var propE = pg.FirstProperty.LeftBound;
            Reset();
            while (!AtEnd())
            {
                Advance(propE);
                if (propE != propE.RightBound && propE.Property.Id == id)
                    return propE;
            }
            return propE.RightBound;
        }

        public PropertyEnumerator First(PropertyGrid pg)
        {
            var ret = pg.FirstProperty;
            Reset();
            return ret;
        }

        /// <summary>
        /// The index is consumed even when its ID is not found in the grid, and the enumerator then
        /// stops at RightBound. Example: with order [7,3], the first call leaves propE on property
        /// 7.
        /// </summary>
        public void Advance(PropertyEnumerator propE)
        {
            var ndxCurr = _ndxPrev + 1;
            if (ndxCurr >= _ndxEnd)
            {
                propE.MoveToRightBound();
                return;
            }

            _ndxPrev = ndxCurr;
            var id = processingOrder[ndxCurr];
            propE.MoveFirst();
            while (propE != propE.RightBound)
            {
                // ReSharper disable once PossibleInvalidOperationException
                if (propE.Property.Id == id)
                    return;
                propE.MoveNext();
            }
        }


    }
}
