/*
 * Drives the rabbit patient in the vet office by mapping medicine-chest actions to Spine
 * animations, sounds and tasks-bar progress. Each of the pick, carry and release handlers first
 * asks C_GameScenes for the rabbit's mission type (0 or 1). It then matches the held item with
 * f_CheckPair and changes track 0 of the rabbit's skeleton. While an item is dragged, f_Cotton,
 * f_Salve and f_Mixture step through animation chains and report progress. On release,
 * f_ReturnItemToStartMed sends the item back, and OnEvent turns Spine animation events into voice
 * clips and one task completion.
 */
using Spine;
using UnityEngine;

/// <summary>
/// Rabbit overrides of the shared C_AnimalVetOffice hooks. Every rabbit animation in this class is
/// set or queued on track 0, so each SetAnimation here replaces whatever the rabbit was doing.
/// </summary>
public class C_AnimalRabbit : C_AnimalVetOffice
{
	//Вызывается когда игрок берёт объект из мед. сумки
	public override void f_PickItem()
	{
		// The Rabbit's index picks its mission type. 0 is story 1 and 1 is story 2; any other value
		// does nothing.
		switch (C_GameScenes.f_GetMissionType((int)C_Enums.Animal.Rabbit))
		{
			//История 1
			case 0:
			{
				//Вата
				if (f_CheckPair(C_Enums.Item.Cotton, 0))
				{
					// Cotton reacts only if the rabbit is in 0_Idle_0 with nothing else queued.
					// Otherwise picking the cotton leaves the animation alone.
					if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "0_Idle_0"))
					{
						// SetAnimation cuts in with the one-shot 0_Cotton_0, and AddAnimation
						// queues the looping wait pose behind it. This is the pose f_Cotton looks
						// for next.
						f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Cotton_0", false);
						f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Cotton_0_wait", true, 0f);
					}
				}

				//Мазь
				else if (f_CheckPair(C_Enums.Item.Salve, 1))
				{
					// 0_Idle_1 is the idle that f_Cotton queues after 0_Cotton_2, so the salve
					// only reacts once the cotton chain has run.
					if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "0_Idle_1"))
					{
						f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Salve_0", false);
						f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Salve_0_wait", true, 0f);
					}
				}

				//Пластырь
				else if (f_CheckPair(C_Enums.Item.Patch, 2))
				{
					// 0_Idle_2 is queued by f_Salve after 0_Salve_1, which chains the patch after
					// the salve in the same way.
					if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "0_Idle_2"))
					{
						f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Patch_0", false);
						f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Patch_0_wait", true, 0f);
						break;
					}
				}

				//Морковка (+)
				else if (f_CheckPair(C_Enums.Item.Carrot, 3))
				{
					// Carrot pairs 3, 4 and 5 all play the same hands animation on pick. They
					// differ only on release, where they play 0_Eat_0, 0_Eat_1 and 0_Eat_2.
					f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Hands_0", false);
					f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Hands_1", true, 0f);
				}

				//Морковка (-)
				else if (f_CheckPair(C_Enums.Item.Carrot, 4))
				{
					f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Hands_0", false);
					f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Hands_1", true, 0f);
				}

				//Морковка
				else if (f_CheckPair(C_Enums.Item.Carrot, 5))
				{
					f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Hands_0", false);
					f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Hands_1", true, 0f);
				}

				break;
			}

			//История 2
			case 1:
			{
				//Смесь (доп)
				if (f_CheckPair(C_Enums.Item.Mixture, -1))
				{
					// For the mixture, picking only flags the item's additional object. Both
					// release branches later set that object's child sprite alpha to 0.
					f_GetTempObjectMed().GetComponent<C_MedicineChestItem>().f_SetAdditionalObject(C_Enums.Item.Mixture, true);
				}

				//Вода
				if (f_CheckPair(C_Enums.Item.Water, 1))
				{
					f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Hands_0_0", false);
					f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Hands_0_1", true, 0f);
				}

				//Морковка
				if (f_CheckPair(C_Enums.Item.Carrot, 2) || f_CheckPair(C_Enums.Item.Carrot, 3) || f_CheckPair(C_Enums.Item.Carrot, 4))
				{
					f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Hands_1_0", false);
					f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Hands_1_1", true, 0f);
				}

				break;
			}
		}
	}

	//Вызывается когда игрок перетаскивает объект по экрану
	public override void f_CarryingItem(Collider2D coll, Vector3 mousePosition)
	{
		// f_Cotton, f_Salve and f_Mixture step per call, and f_Mixture adds Time.deltaTime to its
		// values. Its progress therefore grows with the time spent inside this handler.
		switch (C_GameScenes.f_GetMissionType((int)C_Enums.Animal.Rabbit))
		{
			//История 1
			case 0:
			{
				//Вата
				if (f_CheckPair(C_Enums.Item.Cotton, 0))
				{
					// Story 1, with tasksCompl 0: the cotton sound and its completion report only
					// act while the tasks bar shows 0 completed tasks.
					f_Cotton(0, coll, mousePosition, 0);
				}

				//Мазь
				else if (f_CheckPair(C_Enums.Item.Salve, 1))
				{
					// The salve acts only while exactly 1 task is complete.
					f_Salve(0, coll, mousePosition, 1);
				}

				//Пластырь, Морковка
				else if (f_CheckPair(C_Enums.Item.Patch, 2) || f_CheckPair(C_Enums.Item.Carrot, 3) || f_CheckPair(C_Enums.Item.Carrot, 4) || f_CheckPair(C_Enums.Item.Carrot, 5))
				{
					// The patch and the carrots have no custom drag behaviour and use the base
					// default instead.
					f_DefaultInstrument(coll, mousePosition);
				}

				break;
			}

			//История 2
			case 1:
			{
				//Смесь
				if (f_CheckPair(C_Enums.Item.Mixture, 0))
				{
					// Stirring progress is written to the bar only while exactly 1 task is
					// complete.
					f_Mixture(1, coll, mousePosition, 1);
				}

				//Вода, Морковка
				else if (f_CheckPair(C_Enums.Item.Water, 1) || f_CheckPair(C_Enums.Item.Carrot, 2) || f_CheckPair(C_Enums.Item.Carrot, 3) || f_CheckPair(C_Enums.Item.Carrot, 4))
				{
					f_DefaultInstrument(coll, mousePosition);
				}
                break;
			}
		}
	}

	//Вызывается когда игрок отпускает объект
	public override void f_ReleaseItem(bool isWithCollider)
	{
		switch (C_GameScenes.f_GetMissionType((int)C_Enums.Animal.Rabbit))
		{
			//История 1
			case 0:
			{
				//При условии, что объект отпустили над кроликом
				if (isWithCollider)
				{
					//Вата
					if (f_CheckPair(C_Enums.Item.Cotton, 0))
					{
						// The cotton is returned only when the bar shows exactly 1 or fewer than 1
						// completed tasks. With 2 or more, neither branch matches and nothing is
						// returned here.
						if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() == 1)
						{
							if (f_CheckIfAnimalAnimationEquals(0, "0_Cotton_2"))
							{
								// If 0_Cotton_2 is still on track 0, its current entry is passed
								// to the return call; the branch below passes null instead.
								f_ReturnItemToStartMed(true, f_GetAnimalSkeletonAnimation().state.GetCurrent(0), true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
							}
							else
							{
								f_ReturnItemToStartMed(true, null, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
							}
						}
						else if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() < 1)
						{
							// Below 1 completed task, the cotton goes back with every flag false
							// and no track entry.
							f_ReturnItemToStartMed(false, null, false, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
						}
					}

					//Мазь
					else if (f_CheckPair(C_Enums.Item.Salve, 1))
					{
						// The same pattern as the cotton, one step later: exactly 2 completed
						// tasks, with 0_Salve_1 as the animation to hand over.
						if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() == 2)
						{
							if (f_CheckIfAnimalAnimationEquals(0, "0_Salve_1"))
							{
								f_ReturnItemToStartMed(true, f_GetAnimalSkeletonAnimation().state.GetCurrent(0), true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
							}
							else
							{
								f_ReturnItemToStartMed(true, null, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
							}
						}
						else if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() < 2)
						{
							f_ReturnItemToStartMed(false, null, false, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
						}
					}

					//Пластырь
					else if (f_CheckPair(C_Enums.Item.Patch, 2))
					{
						// AddAnimation queues 0_Patch_1 after the current animation instead of
						// cutting in, while the Patch sound plays at once. This is the only
						// release that passes 1f rather than -1f.
						TrackEntry trackEntry = f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Patch_1", false, 0f);
						C_Audio.f_PlayFX("Patch");
						f_ReturnItemToStartMed(true, trackEntry, true, 1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
						// 0_Idle_3 is queued after 0_Patch_1, so the rabbit settles into the idle
						// shared by all the story-1 endings.
						f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_3", true, 0f);
					}

					//Морковка (+)
					else if (f_CheckPair(C_Enums.Item.Carrot, 3))
					{
						// Unlike the patch, eating replaces the current animation immediately, and
						// its entry is handed to the return call.
						TrackEntry trackEntry = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Eat_0", false);
						f_ReturnItemToStartMed(true, trackEntry, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
						f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_3", true, 0f);
					}

					//Морковка (-)
					else if (f_CheckPair(C_Enums.Item.Carrot, 4))
					{
						TrackEntry trackEntry = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Eat_1", false);
						f_ReturnItemToStartMed(true, trackEntry, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
						f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_3", true, 0f);
					}

					//Морковка
					else if (f_CheckPair(C_Enums.Item.Carrot, 5))
					{
						// Pair 5 hides the held object before eating and passes true as the fifth
						// argument, where carrots 3 and 4 pass false.
						f_GetTempObjectMed().f_SetActive(false);
						TrackEntry trackEntry = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Eat_2", false);
						f_ReturnItemToStartMed(true, trackEntry, true, -1f, true, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
						f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_3", true, 0f);
					}
				}

				//При условии, что объект отпустили вне кролика
				else
				{
					//Вата
					if (f_CheckPair(C_Enums.Item.Cotton, 0))
					{
						// Cotton and salve are handled the same way whether or not the item was
						// released over the rabbit.
						if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() == 1)
						{
							if (f_CheckIfAnimalAnimationEquals(0, "0_Cotton_2"))
							{
								f_ReturnItemToStartMed(true, f_GetAnimalSkeletonAnimation().state.GetCurrent(0), true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
							}
							else
							{
								f_ReturnItemToStartMed(true, null, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
							}
						}
						else if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() < 1)
						{
							f_ReturnItemToStartMed(false, null, false, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
						}
					}

					//Мазь
					else if (f_CheckPair(C_Enums.Item.Salve, 1))
					{
						if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() == 2)
						{
							if (f_CheckIfAnimalAnimationEquals(0, "0_Salve_1"))
							{
								f_ReturnItemToStartMed(true, f_GetAnimalSkeletonAnimation().state.GetCurrent(0), true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
							}
							else
							{
								f_ReturnItemToStartMed(true, null, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
							}
						}
						else if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() < 2)
						{
							f_ReturnItemToStartMed(false, null, false, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
						}
					}

					//Пластырь, Морковка
					else
					{
						// Outside the rabbit, the patch and every carrot go back with all flags
						// false, and no animation changes.
						f_ReturnItemToStartMed(false, null, false, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
					}
				}

				break;
			}

			//История 2
			case 1:
			{
				//При условии, что объект отпустили над кроликом
				if (isWithCollider)
				{
					//Смесь
					if (f_CheckPair(C_Enums.Item.Mixture, 0))
					{
						// The additional object's sprite is set to alpha 0 at once on release.
						// f_Mixture fades it back in while stirring.
						f_GetTempObjectMed().GetComponent<C_MedicineChestItem>().f_GetAdditionalObject(C_Enums.Item.Mixture).GetComponentInChildren<SpriteRenderer>().color = new Color(1, 1, 1, 0);

						// Exactly 2 completed tasks here means the stirring step has already been
						// counted, since f_Mixture writes progress only while the count is 1.
						if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() == 2)
						{
							if (f_CheckIfAnimalAnimationEquals(0, "1_Mixture_4"))
							{
								f_ReturnItemToStartMed(true, f_GetAnimalSkeletonAnimation().state.GetCurrent(0), true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
							}
							else
							{
								f_ReturnItemToStartMed(true, null, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
							}
						}
						else if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() < 2)
						{
							// With stirring unfinished, the rabbit is put back to 1_Idle_1 through
							// 1_Mixture_1. f_Mixture needs 1_Idle_1 to restart its chain, and the
							// guard stops this reset from replaying on a second release.
							if (!f_CheckIfAnimalAnimationEquals(0, "1_Idle_1") && !f_CheckIfAnimalAnimationEquals(0, "1_Mixture_1"))
							{
								f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Mixture_1", false);
								f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_1", true, 0f);
							}

							f_ReturnItemToStartMed(false, null, false, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
						}
					}

					//Вода
					else if (f_CheckPair(C_Enums.Item.Water, 1))
					{
						// The completeItem event fired during 1_Drink is what advances the tasks
						// bar, in OnEvent. This branch only starts the animation and queues
						// 1_Idle_2.
						TrackEntry trackEntry = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Drink", false);
						f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_2", true, 0f);
						f_ReturnItemToStartMed(true, trackEntry, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
					}

					//Мороженое
					else if (f_CheckPair(C_Enums.Item.IceCream, 2) || f_CheckPair(C_Enums.Item.IceCream, 3) || f_CheckPair(C_Enums.Item.IceCream, 4))
					{
						// Ice cream is refused. It is the only release over the rabbit that passes
						// false as the third argument.
						TrackEntry trackEntry = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Refusal", false);
						f_ReturnItemToStartMed(true, trackEntry, false, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
						f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_2", true, 0f);
					}

					//Морковка (+)
					else if (f_CheckPair(C_Enums.Item.Carrot, 2))
					{
						// Carrot pairs 2 and 3 differ only in the eat animation, 1_Eat_0 versus
						// 1_Eat_1.
						TrackEntry trackEntry = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Eat_0", false);
						f_ReturnItemToStartMed(true, trackEntry, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
						f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_2", true, 0f);
					}

					//Морковка (-)
					else if (f_CheckPair(C_Enums.Item.Carrot, 3))
					{
						TrackEntry trackEntry = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Eat_1", false);
						f_ReturnItemToStartMed(true, trackEntry, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
						f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_2", true, 0f);
					}

					//Морковка
					else if (f_CheckPair(C_Enums.Item.Carrot, 4))
					{
						// This mirrors story 1's pair 5: the object is hidden before 1_Eat_2, and
						// true is passed as the fifth argument.
						f_GetTempObjectMed().f_SetActive(false);
						TrackEntry trackEntry = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Eat_2", false);
						f_ReturnItemToStartMed(true, trackEntry, true, -1f, true, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
						f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_2", true, 0f);
					}
				}

				//При условии, что объект отпустили вне кролика
				else
				{
					//Смесь
					if (f_CheckPair(C_Enums.Item.Mixture, 0))
					{
						// The mixture is handled identically outside the rabbit, including the
						// alpha reset and the idle reset.
						f_GetTempObjectMed().GetComponent<C_MedicineChestItem>().f_GetAdditionalObject(C_Enums.Item.Mixture).GetComponentInChildren<SpriteRenderer>().color = new Color(1, 1, 1, 0);

						if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() == 2)
						{
							if (f_CheckIfAnimalAnimationEquals(0, "1_Mixture_4"))
							{
								f_ReturnItemToStartMed(true, f_GetAnimalSkeletonAnimation().state.GetCurrent(0), true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
							}
							else
							{
								f_ReturnItemToStartMed(true, null, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
							}
						}
						else if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() < 2)
						{
							if (!f_CheckIfAnimalAnimationEquals(0, "1_Idle_1") && !f_CheckIfAnimalAnimationEquals(0, "1_Mixture_1"))
							{
								f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Mixture_1", false);
								f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_1", true, 0f);
							}

							f_ReturnItemToStartMed(false, null, false, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
						}
					}

					//Вода, Мороженое, Морковка
					else
					{
						// Water, ice cream and carrots released away from the rabbit are returned
						// with no reaction.
						f_ReturnItemToStartMed(false, null, false, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
					}
				}

				break;
			}
		}
	}

	//Вызывается когда игрок "помешивает" смесь
	public override void f_Mixture(int storyType, Collider2D coll, Vector3 mousePos, int tasksCompl)
	{
		// The collide timer grows by 1.33 per second of contact, so it reaches 4 after about 3
		// seconds (4 / 1.33 ≈ 3.0). At 60 fps each frame adds about 0.022.
		if (f_GetCollideTimerMed() < 4)
		{
			if (f_CheckCollider(coll, "Animal"))
			{
				// The timer advances only while the pointer passes this bounds check on the
				// rabbit's collider. Contact outside these bounds changes the pose but not the
				// timer.
				if (f_CheckBounds(coll, mousePos, 0.6f, 0.8f, 0.7f, 0.8f))
				{
					f_SetColliderTimerMed(f_GetCollideTimerMed() + Time.deltaTime * 1.33f);
					if (f_GetTaskBar().f_GetCompletedTasksNum() == tasksCompl)
					{
						// InverseLerp turns the timer into a 0..1 fraction; for example, a timer
						// of 2 gives 0.5. This partial value is passed with false, whereas
						// one-shot steps pass 1f with true.
						f_GetTaskBar().f_UpdateCompletedTasks(Mathf.InverseLerp(0f, 4f, f_GetCollideTimerMed()), false);
					}

					// Inside the bounds, the rabbit moves into looping 1_Mixture_3: from idle
					// through 1_Mixture_0, or directly from 1_Mixture_2. Outside the bounds it
					// goes to 1_Mixture_2, so the two loops swap as the pointer moves in and out.
					if (!f_CheckIfAnimalAnimationEquals(0, "1_Mixture_3"))
					{
						if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "1_Idle_1"))
						{
							f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Mixture_0", false);
							f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Mixture_3", true, 0f);
						}
						else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "1_Mixture_2"))
						{
							f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Mixture_3", true);
                    	}
					}
				}
				else
				{
					if (f_CheckIfAnimalAnimationEquals(0, "1_Idle_1"))
					{
						f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Mixture_0", false);
						f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Mixture_2", true, 0f);
					}
					else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "1_Mixture_3"))
					{
						f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Mixture_2", true, 0f);
					}
				}

				// The mixture item's own skeleton runs 0 → 1 → looping 2 while stirring. The
				// branches below send it through 3 back to looping 0.
				if (f_CheckIfItemAnimationEquals(C_Enums.Item.Mixture, 0, "0"))
				{
					f_GetCurrentItemSkeletonAnimationMed(C_Enums.Item.Mixture).state.SetAnimation(0, "1", false);
					f_GetCurrentItemSkeletonAnimationMed(C_Enums.Item.Mixture).state.AddAnimation(0, "2", true, 0f);
				}

				// Alpha rises by Time.deltaTime per call, so the sprite fades in over about one
				// second of stirring. Off the rabbit, it fades out at the same rate.
				if (f_GetCurrentItemChildrenSpriteRendererMed(C_Enums.Item.Mixture).color.a < 1f)
				{
					f_GetCurrentItemChildrenSpriteRendererMed(C_Enums.Item.Mixture).color += new Color(0, 0, 0, Time.deltaTime);
				}
			}
			else
			{
				if (!f_CheckIfItemAnimationEquals(C_Enums.Item.Mixture, 0, "0") && !f_CheckIfItemAnimationEquals(C_Enums.Item.Mixture, 0, "3"))
				{
					f_GetCurrentItemSkeletonAnimationMed(C_Enums.Item.Mixture).state.SetAnimation(0, "3", false);
					f_GetCurrentItemSkeletonAnimationMed(C_Enums.Item.Mixture).state.AddAnimation(0, "0", true, 0f);
				}

				if (f_GetCurrentItemChildrenSpriteRendererMed(C_Enums.Item.Mixture).color.a > 0f)
				{
					f_GetCurrentItemChildrenSpriteRendererMed(C_Enums.Item.Mixture).color -= new Color(0, 0, 0, Time.deltaTime);
                }
			}
		}
		else
		{
			// Once the timer reaches 4, the rabbit plays 1_Mixture_4 once and then idles. The
			// guard keeps later calls from restarting it, and f_ReleaseItem checks for
			// 1_Mixture_4.
			if (!f_CheckIfAnimalAnimationEquals(0, "1_Idle_1") && !f_CheckIfAnimalAnimationEquals(0, "1_Mixture_4"))
			{
				f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Mixture_4", false);
				f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_1", true, 0f);
			}

			if (!f_CheckIfItemAnimationEquals(C_Enums.Item.Mixture, 0, "0") && !f_CheckIfItemAnimationEquals(C_Enums.Item.Mixture, 0, "3"))
			{
				f_GetCurrentItemSkeletonAnimationMed(C_Enums.Item.Mixture).state.SetAnimation(0, "3", false);
				f_GetCurrentItemSkeletonAnimationMed(C_Enums.Item.Mixture).state.AddAnimation(0, "0", true, 0f);
			}

			if (f_GetCurrentItemChildrenSpriteRendererMed(C_Enums.Item.Mixture).color.a > 0f)
			{
				f_GetCurrentItemChildrenSpriteRendererMed(C_Enums.Item.Mixture).color -= new Color(0, 0, 0, Time.deltaTime);
            }
		}
	}

	//Вызывается когда игрок "протирает" кролика ватой
	public override void f_Cotton(int storyType, Collider2D coll, Vector3 mousePos, int tasksCompl)
	{
		// The sound starts only if it is not already playing and the task is still open. This
		// keeps it from restarting on every call.
		if (f_CheckCollider(coll, "Animal") && f_CheckBounds(coll, mousePos, 0.05f, 0.35f, 0.35f, 0.65f))
		{
			if (!f_GetAudioSourceMed().isPlaying && f_GetTaskBar().f_GetCompletedTasksNum() == tasksCompl)
			{
				f_GetAudioSourceMed().clip = C_Audio.f_GetFXAudioClip("Cotton");
				f_GetAudioSourceMed().Play();
			}

			// On contact the chain moves 0_Cotton_0 or its wait → 0_Cotton_1. Then, once
			// 0_Cotton_1_wait is alone on the track, it moves to 0_Cotton_2 and the task is
			// reported. So it takes at least two separate touches.
			if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "0_Cotton_0") || f_CheckIfAnimalAnimationEquals(0, "0_Cotton_0_wait"))
			{
				f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Cotton_1", false);
				f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Cotton_1_wait", true, 0f);
			}
			else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "0_Cotton_1_wait"))
			{
				f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Cotton_2", false);
				f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_1", true, 0f);
				// Completion is reported only while the bar still shows tasksCompl completed
				// tasks.
				if (f_GetTaskBar().f_GetCompletedTasksNum() == tasksCompl)
				{
					f_GetTaskBar().f_UpdateCompletedTasks(1f, true);
				}
			}
		}
		else
		{
			// When the pointer leaves, a one-shot step with nothing queued gets its follow-up
			// queued. If 0_Cotton_2 was reached, the task is still reported even though the rabbit
			// is no longer touched.
			if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "0_Cotton_0"))
			{
				f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Cotton_0_wait", true, 0f);
			}
			else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "0_Cotton_1"))
			{
				f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Cotton_1_wait", true, 0f);
			}
			else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "0_Cotton_2"))
			{
				f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_1", true, 0f);
				if (f_GetTaskBar().f_GetCompletedTasksNum() == tasksCompl)
				{
					f_GetTaskBar().f_UpdateCompletedTasks(1f, true);
                }
            }
		}
	}

	//Вызывается когда игрок промазывает лапку кролику
	public override void f_Salve(int storyType, Collider2D coll, Vector3 mousePos, int tasksCompl)
	{
		if (f_CheckCollider(coll, "Animal") && f_CheckBounds(coll, mousePos, 0.05f, 0.35f, 0.35f, 0.65f))
		{
			if (!f_GetAudioSourceMed().isPlaying && f_GetTaskBar().f_GetCompletedTasksNum() == tasksCompl)
			{
				f_GetAudioSourceMed().clip = C_Audio.f_GetFXAudioClip("Salve");
				f_GetAudioSourceMed().Play();
			}

			// The salve chain starts only from 0_Idle_1. The next contact from 0_Salve_0 or its
			// wait moves to 0_Salve_1, which reports the task and queues 0_Idle_2.
			if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "0_Idle_1"))
			{
				f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Salve_0", false);
				f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Salve_0_wait", true, 0f);
			}
			else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "0_Salve_0") || f_CheckIfAnimalAnimationEqualsAndSingle(0, "0_Salve_0_wait"))
			{
				f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Salve_1", false);
				f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_2", true, 0f);
				if (f_GetTaskBar().f_GetCompletedTasksNum() == tasksCompl)
				{
					f_GetTaskBar().f_UpdateCompletedTasks(1f, true);
				}
			}
			else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "0_Salve_1"))
			{
				f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_2", true, 0f);
				if (f_GetTaskBar().f_GetCompletedTasksNum() == tasksCompl)
				{
					f_GetTaskBar().f_UpdateCompletedTasks(1f, true);
                }
            }
		}
		else
		{
			// As with the cotton, leaving the rabbit queues the follow-up pose, and a lone
			// 0_Salve_1 still reports the task.
			if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "0_Salve_0"))
			{
				f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Salve_0_wait", true, 0f);
			}
			else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "0_Salve_1"))
			{
				f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_2", true, 0f);
				if (f_GetTaskBar().f_GetCompletedTasksNum() == tasksCompl)
				{
					f_GetTaskBar().f_UpdateCompletedTasks(1f, true);
                }
            }
		}
	}

	/// <summary>
	/// Everything here, including the task progress from completeItem, runs only when
	/// f_GetPlayVoiceState is true.
	/// </summary>
	public override void OnEvent(TrackEntry trackEntry, Spine.Event e)
	{
		if (f_GetPlayVoiceState())
		{
			if (e.Data.name == "completeItem")
			{
				// completeItem counts only when it comes from 1_Drink and while fewer than 3 tasks
				// are complete. Completes fired by other animations are ignored.
				if (trackEntry.Animation.name == "1_Drink" && C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() < 3)
				{
					f_GetTaskBar().f_UpdateCompletedTasks(1f, true);
				}
			}
			else if (e.Data.name == "scanner")
			{
				// Each of the remaining event names plays the voice clip with the same name for
				// this animal.
				C_Audio.f_PlayVC("scanner", f_GetAnimalType(), false);
			}
			else if (e.Data.name == "stomachache1")
			{
				C_Audio.f_PlayVC("stomachache1", f_GetAnimalType(), false);
			}
			else if (e.Data.name == "sigh1")
			{
				C_Audio.f_PlayVC("sigh1", f_GetAnimalType(), false);
			}
			else if (e.Data.name == "sigh2")
			{
				C_Audio.f_PlayVC("sigh2", f_GetAnimalType(), false);
			}
			else if (e.Data.name == "refusal")
			{
				C_Audio.f_PlayVC("refusal", f_GetAnimalType(), false);
			}
			else if (e.Data.name == "eat")
			{
				C_Audio.f_PlayVC("eat", f_GetAnimalType(), false);
			}
			else if (e.Data.name == "cry1")
			{
				C_Audio.f_PlayVC("cry1", f_GetAnimalType(), false);
			}
			else if (e.Data.name == "cry2")
			{
				C_Audio.f_PlayVC("cry2", f_GetAnimalType(), false);
			}
			else if (e.Data.name == "taste")
			{
				C_Audio.f_PlayVC("taste", f_GetAnimalType(), false);
			}
			else if (e.Data.name == "happy")
			{
				C_Audio.f_PlayVC("happy", f_GetAnimalType(), false);
			}
			else if (e.Data.name == "stomachache2")
			{
				C_Audio.f_PlayVC("stomachache2", f_GetAnimalType(), false);
			}
			else if (e.Data.name == "mixtureTaste")
			{
				C_Audio.f_PlayVC("mixtureTaste", f_GetAnimalType(), false);
			}
			else if (e.Data.name == "drinkWater")
			{
				// drinkWater is the only voice clip played with true as the last argument.
				C_Audio.f_PlayVC("drinkWater", f_GetAnimalType(), true);
			}
		}
	}

	/// <summary>
	/// Left empty, so the rabbit does nothing when a track entry starts.
	/// </summary>
	public override void StateOnStart(TrackEntry trackEntry)
	{
	}

	/// <summary>
	/// Left empty, so interrupted track entries need no cleanup for the rabbit.
	/// </summary>
	public override void StateOnInterrupt(TrackEntry trackEntry)
	{
	}

	/// <summary>
	/// Left empty: the rabbit's completion handling is driven by the events in OnEvent instead.
	/// </summary>
	public override void StateOnComplete(TrackEntry trackEntry)
	{
	}
}
