/*
 * Sets life to 100 on MSAwake. Hit subtracts damage and deactivates the GameObject once life
 * reaches zero or below.
 */
using UnityEngine;

public class MSEnemy : MSCharacter
{
    public float life;
  
    protected override void MSAwake()
    {
        base.MSAwake();

        life = 100.0f;
    }

    public void Hit(float dam)
    {
        life -= dam;

        if (life <= 0)
        {
            gameObject.SetActive(false);
        }
    }
}
