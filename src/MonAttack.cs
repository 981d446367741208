/*
 * Applies a monster hit: it adds Damage to the player's life through the status singleton, then
 * picks bleeding or blight with equal odds and applies that debuff with a Debuff_Percent chance.
 */
using UnityEngine;

public class MonAttack : MonoBehaviour
{
    public int Damage;
    public int Debuff_Percent;

    void Start()
    {
    }

    void Update()
    {	

    }

    public void BleedingDamage( int percent )
    {
        // Range(0,100) yields 0 to 99, so a percent of 30 succeeds on 30 of the 100 values; a
        // percent of 0 never succeeds, and 100 or more always does.
        int ran = UnityEngine.Random.Range(0,100);
        if( ran < percent )
        {
			StatusManager.Instance.SetPlayerAddDebuff( Debuff.E_Debuff.Bleeding );
        }
	}

	public void BlightedDamage( int percent )
	{
		int ran = UnityEngine.Random.Range(0,100);
		if( ran < percent )
		{
			StatusManager.Instance.SetPlayerAddDebuff( Debuff.E_Debuff.Blighted );
		}
	}	

	public void AttackDamage()
	{
		int ran = UnityEngine.Random.Range(0,2);

		//0 Bleeding
		//1 Blighted

		StatusManager.Instance.AddPlayerLife(Damage);

		if( 0 == ran )
		{
			BleedingDamage( Debuff_Percent );
		}
		else
		{
			BlightedDamage( Debuff_Percent );
		}
	}	
}
