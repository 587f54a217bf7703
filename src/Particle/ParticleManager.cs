using UnityEngine;
using System.Collections.Generic;

namespace Particle
{
	[System.Serializable]
	public class ParticleItem
	{
		public ParticleName particleName;
		public ParticleSystem particleObject;
	}

	/// <summary>
	/// Entries pair a ParticleName with its ParticleSystem; Play plays every assigned one.
	/// </summary>
	[HelpURL("https://docs.unity3d.com/ScriptReference/HelpURLAttribute.html")]
	public class ParticleManager : MonoBehaviour {

		[Header("Please Assign All Paricles Here")]
		public List<ParticleItem> particleItem 	= new List<ParticleItem> ();

	
		public void Play()
		{
			foreach (ParticleItem item in particleItem)
			{
				if (item.particleObject != null)
				{
					item.particleObject.Play();
				}
			}
		}
	}
}
