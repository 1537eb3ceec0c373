using System.Collections.Generic;
using UnityEngine;
using TMPro;
using System;

/// <summary>
/// Draws numbered tick marks under the RPM bar, one per 1000 RPM, rebuilt whenever the max RPM
/// reported by the bar updater changes or bUpdate is set.
/// </summary>
public class RPMTicks : MonoBehaviour 
{
	public bool bUpdate;
	// this is the overall widget container
	public GameObject WidgetParent;
	public RPMBarBuilder rpmBarBuilder;
	public RPMBarUpdater rpmBarUpdater;
	public GameObject rpmTickPrefab;

	private int MaxRPM;
	private int prevMaxRPM = -1;

	private TickPoints.TickPointInfo tickpoints;
	
	// Update is called once per frame
	void Update () 
	{
		// check if max rpm has changed
		if (this.rpmBarUpdater.GetMaxRPM() != this.prevMaxRPM)
		{
			// Runs on the first frame too, since prevMaxRPM starts at -1 and no real max RPM
			// matches it.
			this.RebuildTickPoints();
		}
		// or user has set a value for rebuilding
		else if (this.bUpdate)
		{
			// bUpdate is never cleared here, so while it stays set the ticks are rebuilt every
			// frame.
			this.RebuildTickPoints();
		}
	}

	// kill off existing ones and replace the ticks
	public void RebuildTickPoints()
	{
		this.MaxRPM = this.rpmBarUpdater.GetMaxRPM();
		// Recorded before the fail-safe check, so a low max RPM is not retried each frame until it
		// changes again.
		this.prevMaxRPM = this.MaxRPM;

		// fail safe
		if (this.MaxRPM < 4000)
		{
			// Below 4000 the old ticks are left in place and no new ones are placed.
			return;
		}

		// first nuke existing ticks
		for (int i = 0; i < gameObject.transform.childCount; i++)
		{
			GameObject child = gameObject.transform.GetChild(i).gameObject;
			// Destroy is deferred to the end of the frame, so childCount and the indices stay
			// stable during this loop.
			Destroy(child);
		}

		// place ticks
		this.PlaceTicks();
	}


	// place ticks along the rpm bar
	private void PlaceTicks()
	{
		// where to place things
		GameObject barObject = this.rpmBarBuilder.RPMTarget;
		// Tick count is MaxRPM / 1000 with integer division, e.g. 8500 gives 8 ticks plus the 0
		// tick.
		int objectCount = barObject.transform.childCount;


		// work out the amount of ticks required and their relavent positions

		int TickCount = 0;
		int TickLevelDivider = 0;

		// 1000 divider - full marks
		TickCount = MaxRPM / 1000;
		TickLevelDivider = 1000;

		// add 0 tick
		SpawnTick(0f, 0);
		
		TickPoints.TickPointInfo tickinfo = TickPoints.GetTickPointsForRPM(MaxRPM);
		List<int> subtickpoints = tickinfo.Number;

		// add the rest
		for (int i = 1; i <= TickCount; i++)
		{
			// In non-linear mode only the thousands listed by TickPoints for this max RPM get a
			// tick.
			if (this.rpmBarUpdater.bNonLinearMode && !subtickpoints.Contains(i))
			{
				continue;
			}

			// position z position along bar
			// workout the rpm amount
			int rpmAmount = (i * TickLevelDivider);
			// place in bar - REMEMBER rpm values are NOT linear
			float indexInBar = 0f;
			if (rpmAmount != 0)
			{
				// Fraction of max RPM, e.g. 3000 of 8000 gives 0.375, before the curve maps it to
				// the displayed bar position.
				indexInBar = (float)(rpmAmount) / (float)MaxRPM;
			}

			// include curve value to make sure we're accurately placing according to how the bar is being displayed
			float curveValue = 0f;
			if (this.rpmBarUpdater.bNonLinearMode)
			{
				curveValue = this.rpmBarUpdater.NonLinearValueCurve.Evaluate(indexInBar);
			}
			else
			{
				curveValue = this.rpmBarUpdater.LinearValueCurve.Evaluate(indexInBar);
			}


			// spawn it there
			SpawnTick(curveValue, rpmAmount);
		}
	}

	// basically these points lie on the length of the bar
	// so we need to work out, based on proportionality of the 'curved' values (from 0 to 1), 
	// which models to attach them to along the rpm bar
	// the value 'distanceAlongBar' should be given as a value with proportionality taken into account
	private void SpawnTick(float distanceAlongBar, int rpmAmount)
	{
		// round to int value
		int towardsIndex = Mathf.RoundToInt(distanceAlongBar * this.rpmBarBuilder.RPMTarget.transform.childCount);
		// Maps 0..1 onto the bar's child segments, e.g. 0.5 with 40 children gives 20, then child
		// 19; 0 stays at child 0.
		if (towardsIndex != 0)
		{
			towardsIndex -= 1; // children collection is 0 indexed so just take one off to get it correct
		}

		Transform targetObjTransform = this.rpmBarBuilder.RPMTarget.transform.GetChild(towardsIndex);
		

		// spawn as child
		GameObject newTick = Instantiate( this.rpmTickPrefab, targetObjTransform.position, targetObjTransform.rotation, gameObject.transform );
		
		// offset the tick below the bar
		float preferableOffset = 0.15f * this.WidgetParent.transform.localScale.x;
		// Offset scales with the widget's x scale so the gap under the bar stays proportional when
		// the widget is resized.
		newTick.transform.Translate(new Vector3(0f, -preferableOffset, 0f));

		// just set the amount to be the value of its rpm point
		TextMeshPro tmp = newTick.GetComponentInChildren<TextMeshPro>();
		// Label shows thousands, e.g. 7000 becomes "7".
		int amount = rpmAmount / 1000;
		tmp.text = amount.ToString();
	}


}
