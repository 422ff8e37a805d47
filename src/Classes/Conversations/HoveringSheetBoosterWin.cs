/*
 * Shows a win line, writes 2 to ResultHoveringSheet and saves; no slot or other quest value
 * changes.
 */
using UnityEngine;
using System.Collections;

public class HoveringSheetBoosterWin: Conversation
{
    override public IEnumerator Proceed()
    {
        Set("HoveringSheet_boosterwin0", PlayerAction.Ok, "HoveringSheet");
        yield return null;
        
        Quest["ResultHoveringSheet"] = 2;
        
        Save();
    }
}
