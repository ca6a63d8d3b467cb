/*
 * Holds the current Player and forwards equip and unequip calls to it, so Player must be assigned
 * before DoEquip or UnEquip runs.
 */
using Common;
using ClientLogic;


public class MeManager
{
	public Player Player;

	public int PlayerHandle = 0;

	public MeManager ()
	{
	}

	public Player MainPlayer {
		get { return Player; }
	}

	public void Init ()
	{
	}

	public void Update ()
	{
	}

	public void DoEquip (ClientLogic.Role role, ClientLogic.Equip equip, int index)
	{
		Player.DoEquip (role, equip, index);
	}

	public void UnEquip (ClientLogic.Role role, int index)
	{
		Player.UnEquip(role, index);
	}
}
