/*
 * Enums naming a processing state and the kind of a related element.
 */
using System;

namespace Kingdee.K3.Setup.UI
{
    public enum ProcessState
    {
        Complete,
        Processing,
        Waiting,
        Exception,
    }

    public enum RelationElementType
    {
        Product,
        Feature,
        SetupType,
    }
}
