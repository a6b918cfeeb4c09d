// Stand-in for Realistic Car Controller's mobile buttons: the game only switches the behaviour on and off.
public class RCC_MobileButtons : UnityEngine.MonoBehaviour { }
