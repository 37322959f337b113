/*
 * Event data for a state change from OldValue to NewValue, which also collects the related
 * elements that the change affects.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Kingdee.K3.Setup.UI
{
	public class StateUncheckingEventArgs : EventArgs
	{
		private List<RelationalElement> _elements = new List<RelationalElement>();

		public StateUncheckingEventArgs(bool? oldValue, bool? newValue)
		{
			this.OldValue = oldValue;
			this.NewValue = newValue;
		}

		public List<RelationalElement> Elements
		{
			get
			{
				// Returns a copy, so callers can change the collected list only through Add, which
				// skips elements already present.
				return _elements.ToList();
			}
		}

		public void Add(RelationalElement element)
		{
			if (!_elements.Contains(element))
			{
				_elements.Add(element);
			}
		}

		public bool? OldValue { get; private set; }

		public bool? NewValue { get; private set; }
	}
}
