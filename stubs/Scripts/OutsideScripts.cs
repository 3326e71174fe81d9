// Stand-ins for the outside scripts that the game used (player status and motor, health bar, the
// AI of friends and enemies, minimap icons). They hold only the members that src/ calls.
using UnityEngine;

public class StatusC : MonoBehaviour
{
	public int health;
	public float mana;
}

public class CharacterMotorC : MonoBehaviour
{
}

public class HealthBarC : MonoBehaviour
{
}

public class PlayerAnimationC : MonoBehaviour
{
}

public class AIfriendC : MonoBehaviour
{
}

public class AIsetC : MonoBehaviour
{
}

public class PatrollingAiC : MonoBehaviour
{
}

public class ownAI : MonoBehaviour
{
}

public class ownPatrollingAi : MonoBehaviour
{
}

public class bl_IconItem : MonoBehaviour
{
}
