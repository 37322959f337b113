/*
 * Carries a pending checked-state change from OldValue to NewValue with the affected
 * RelationalElement items, and a handler sets IsCancel to veto it.
 */
using Kingdee.K3.Setup.Fx;
using System;
using System.Collections.Generic;

namespace Kingdee.K3.Setup.UI
{
    public class StateChangingEventArgs : EventArgs
    {
        /// <summary>
        /// Starts false, so the change goes ahead unless a handler cancels.
        /// </summary>
        private bool _isCancel = false;
        
        private List<RelationalElement> _elements = new List<RelationalElement>();

        public StateChangingEventArgs(bool? oldValue, bool? newValue, IEnumerable<RelationalElement> elementCollection)
        {
            OldValue = oldValue;
            NewValue = newValue;
            // Copies into a new list, so later changes to the caller's collection don't show in
            // Elements.
            _elements = new List<RelationalElement>(elementCollection);
        }

        public bool IsCancel
        {
            get { return _isCancel; }
            set { _isCancel = value; }
        }
        
        public List<RelationalElement> Elements
        {
            get { return _elements; }
        }

        public bool? OldValue { get; private set; }

        public bool? NewValue { get; private set; }
    }
}
