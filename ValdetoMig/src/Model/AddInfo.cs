/*
 * Serializable model that gets property-change notification from ViewModelBase.
 */
using System;
using Valdeto.Mig.Common;

namespace Valdeto.Mig.Model
{
    [Serializable]
    public class AddInfo : ViewModelBase
    {
    }
}
