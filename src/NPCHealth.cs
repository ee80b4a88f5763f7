/// <summary>
/// Health starts full; death is worked out only when health is reduced.
/// </summary>
public class NPCHealth {
	private int totalHealth;
	private int currentHealth;

	private bool isDead;

	/// <summary>
	/// Constructor to set total health.
	/// </summary>
	public NPCHealth(int totalHealth){
		this.totalHealth = totalHealth;
		this.currentHealth = totalHealth;
		this.isDead = false;
	}

	/// <summary>
	/// Get total health.
	/// </summary>
	public int getTotalHealth(){
		return totalHealth;
	}

	/// <summary>
	/// Get Current Health.
	/// </summary>
	public int getCurrentHealth(){
		return currentHealth;
	}

	/// <summary>
	/// Set Current Health.
	/// </summary>
	public void setCurrentHealth(int health){
		// Does not update isDead, so setting health to zero or below leaves the death status
		// unchanged.
		currentHealth = health;
	}

	/// <summary>
	/// Reduce health
	/// </summary>
	public void reduceHealth(int healthDecrement){
		// No floor at zero, so health can go negative; a negative decrement heals.
		currentHealth -= healthDecrement;
		isDead = checkDeathStatus();
	}

	/// <summary>
	/// Check whether the target is dead
	/// </summary>
	public bool getDeathStatus(){
		return isDead;
	}

	/// <summary>
	/// Check death status.
	/// </summary>
	private bool checkDeathStatus(){
		// Zero counts as dead, so exactly lethal damage kills.
		if (currentHealth <= 0) {
			return true; // Dead
		}
			return false; // Alive
	}
}
