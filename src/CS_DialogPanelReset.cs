/*
 * Slides this panel in when the shared PanelState becomes 1 and out when it leaves 1, playing a
 * sound on each change.
 */
using UnityEngine;

public class CS_DialogPanelReset : MonoBehaviour
{
	int pCondition;
	
	Animator anim;
	
	AudioSource whizdownSfx;
	AudioSource whizupSfx;
	
	void Start()
	{
		pCondition = 0;
		
		anim = GetComponent<Animator>();
		
		AudioSource [] allAudios = GetComponents<AudioSource>();
		// The first two AudioSource components must exist; the first plays on show and the second
		// on hide.
		whizdownSfx = allAudios[0];
		whizupSfx = allAudios[1];
	}

	void Update()
	{

		// pCondition records whether the panel is shown, so each trigger fires once per change
		// instead of every frame.
		if(pCondition == 0)
		{
			
			if(globalCS.PanelState == 1)
			{
				whizdownSfx.Play();
				anim.SetTrigger("trigger_show");
				
				pCondition = 1;
			}
		}
		
		if(pCondition == 1)
		{
			
			if(globalCS.PanelState != 1)
			{
				whizupSfx.Play();
				anim.SetTrigger("trigger_hide");
				
				pCondition = 0;
			}
		}
	}
}
