/*
 * Adds gold and trades gold for power cores on GameControl, calling Save after each change.
 * PowerCore maps picks 1–4 to bundles (1 for 25, 3 for 50, 5 for 75, 10 for 100) bought through
 * AddPower; any other pick does nothing.
 */
using UnityEngine;

public class Store : MonoBehaviour {
    public GameObject pannel,pGold;
    //for buying gold
    public void AddGold(int gold)
    {
        GameControl.control.gmMoney = GameControl.control.gmMoney + gold;
        GameControl.control.Save();
    }

    // Power core Puchase case == insert pick == button function 
    public void PowerCore(int pick)
    {
        switch (pick)
        {
            case 1:
                AddPower(1, 25);
                break;
            case 2:
                AddPower(3, 50);
                break;
            case 3:
                AddPower(5, 75);
                break;
            case 4:
                AddPower(10, 100);
                break;
        }
    }

    // Add power core to player has enough money
    public void AddPower(int Power, int Gold)
    {
        // Funds equal to the price are enough: with 50 gold, pick 2 succeeds and leaves 0. With
        // too little gold, pGold is shown and nothing changes or is saved.
        if(Gold <= GameControl.control.gmMoney)
        {
            GameControl.control.gmMoney = GameControl.control.gmMoney - Gold;
            GameControl.control.powerCore = GameControl.control.powerCore + Power;
            GameControl.control.Save();
            pannel.SetActive(false);
        }
        else
        {
            pGold.SetActive(true);
        }

    }

}
