using UnityEngine;

[System.Serializable]
public class EntityCubotBlue : EntityCubotRed
{
  // Red's update without the two-case try: one case a swipe
  public EntityCubotBlue(GameObject _gameObject) : base(_gameObject)
  {
	mColor = colorType.Blue;
	mImportance = 5;
	mTwoCases = false;
  }
}
