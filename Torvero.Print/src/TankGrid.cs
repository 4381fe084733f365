using System;
using Infragistics.Win.UltraWinGrid;

namespace TankCompornent
{
    /// <summary>
    /// The product's own grid control: an UltraGrid (its callers use only what UltraGrid gives:
    /// DisplayLayout, Name, PointToClient).
    /// </summary>
    public class TankGrid : UltraGrid
    {
    }
}
