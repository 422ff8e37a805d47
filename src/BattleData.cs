/*
 * Stores inspector-editable battle definitions: deck, board, presentation, AI personality enums
 * and a list of tactics. GetDataById looks a battle up by name. Because the component runs in edit
 * mode, ticking the serialized flag makes Update set connectionPrioAdd to 10 on every tactic of
 * every battle once.
 */
using UnityEngine;


[ExecuteInEditMode]
public class BattleData : MonoBehaviour {
    public BattleObj[] battle;
    /// <summary>
    /// Linear scan where the first entry whose name equals id wins, so later duplicates are never
    /// reached; returns null when nothing matches.
    /// </summary>
    public BattleObj GetDataById(string id) {
        foreach (BattleObj bat in battle) {
            if (bat.name == id) {
                return bat;
            }
        }
        return null;
    }

    [SerializeField]
    bool _doNotClickThisButton;
    void Update() {
        if (_doNotClickThisButton) {
            foreach (BattleObj bat in battle) {
                foreach (TacticObj tac in bat.tactic) {
                    tac.connectionPrioAdd = 10;
                }
            }
            // Clearing the flag stops the overwrite repeating each frame, which would otherwise
            // undo any later inspector edit of connectionPrioAdd.
            _doNotClickThisButton = false;
        }

    }

    [System.Serializable]
    [SerializeField]
    public class BattleObj {
        public string name;
        public string deck;
        public int board;
        public string background = "Table";
        public string music;
        public string ambiance;
        public string preBattleMat;
        public int preBattleFrame;
        public int favoriteCard = -1;
        public int hatedCard = -1;
        public AiType ai;
        public AiPrefer aiPrefers;
        public AiQuirks aiQuirk;
        public AiTrinity preferTrinity;
        public bool noShuffle;
        public bool noRandom;
        /// <summary>
        /// Update iterates this without a null check, so each battle needs an array assigned.
        /// </summary>
        public TacticObj[] tactic;
    }

    public enum AiType { normal, dumb, smart }
    public enum AiQuirks { none, preferAtkPlayers, avoidCenterSlot, preferAtkCards, avoidCenterPlus }
    public enum AiPrefer { none, attack, defense, heal, effects, arrows, neutral }
    public enum AiTrinity { none, attack, defense, revive }


    public enum AiCondition { always, random, hasDeadCards, hasLowDeck, hasHighDeck, noSuchCardOut, oppHasLiveCards, hasManyDeadCards }
    public enum AiHealth { any, low, mid, high }
    public enum AiCardSituation { any, noCards, fewCards, mediumCards, manyCards}
    public enum AiPosition { any, top, topRight, right, bottomRight, bottom, bottomLeft, left, topLeft, center}

    [System.Serializable]
    public class TacticObj {
        public AiCondition whenCondition;
        public AiHealth whenOwnHealth;
        public AiHealth whenOpponentHealth;
        public AiCardSituation whenOwnBoard;
        public AiCardSituation whenOpponentBoard;
        public int card;
        public AiPosition placement;
        public int priority;
        public int randomPriorityBonus;

        public int connectionPrioAdd;
    }
}
