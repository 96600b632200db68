/*
 * Drives the camera and pointer interaction for a pet-care scene, along with a few lobby, task and
 * bath-mode helpers. Which mode is active comes from PlayerPrefs integer flags ("Bath", "smash",
 * "groom", "play", "Breakfast", "Train", "Scrubbing") and the current "DogArea" index, which also
 * builds per-area keys such as "Food3". CamFunctionalityandRayCast moves the camera one eased step
 * toward the active mode's anchor, then casts a ray from the mouse and sets the flags and objects
 * the other mode logic reads, so it has to be called repeatedly to settle. TaskCompleteClose walks
 * the areas one at a time through LengthCheck and ends by reloading the scene, and BathPref swaps
 * the "Main" and "Bath" flags and the UI that goes with them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public partial class GameUI : MonoBehaviour
{

    /// <summary>
    /// Two phases share one call. While CamFunctionality.CamMove is true, the method eases the
    /// camera toward the active mode's anchor and sets bottom-bar children, then raycasts from the
    /// mouse to update interaction flags. While it is false, it refreshes the coin and experience
    /// UI and heads for the lobby anchor DogAreaCamObj[12]. Each call covers only the fraction
    /// smoothSpeed of the remaining distance, so the camera arrives only over many calls.
    /// </summary>
    private void CamFunctionalityandRayCast()
    {
        // Only the first three smash prefabs are checked, and this method only ever sets
        // catbrokenobjs to true, so the flag stays set once any of them has been active.
        if (smashobjs[0].activeInHierarchy || smashobjs[1].activeInHierarchy || smashobjs[2].activeInHierarchy)
        {
            catbrokenobjs = true;
        }

        if (CamFunctionality.CamMove)
        {
            // Water and food keys are per area: with DogArea 3 these read "Waater3" and "Food3".
            // MoveToMidPoint starts only while drinks, eats and MidPointBool are all false, and
            // movetoMid is set to 1 just before each call.
            if (PlayerPrefs.GetInt("Waater" + PlayerPrefs.GetInt("DogArea")) == 1)
            {
                DrinkingCheck();
                if (!drinks && !MidPointBool && !eats)
                {
                    movetoMid = 1f;
                    MoveToMidPoint();
                }
            }
            if (PlayerPrefs.GetInt("Food" + PlayerPrefs.GetInt("DogArea")) == 1)
            {
                EatingCheck();
                if (!drinks && !eats && !MidPointBool)
                {
                    movetoMid = 1f;
                    MoveToMidPoint();
                }

            }


            // Only the first matching mode in this chain runs, so Bath takes priority over smash,
            // groom, play and Breakfast if several flags are 1. The last branch, which runs when
            // none is set, resets the bottom bar to child 0, except in area 11, where the bar is
            // left as it is.
            if (PlayerPrefs.GetInt("Bath") == 1)
            {
                // Lerp with t = smoothSpeed: at smoothSpeed 0.1 and 10 units away, the gap is 9
                // after one call and 8.1 after two, so it shrinks geometrically and never quite
                // reaches zero.
                MainCam.transform.position = Vector3.Lerp(MainCam.transform.position, BathCameraObj.transform.position, smoothSpeed);
                MainCam.transform.rotation = Quaternion.Slerp(MainCam.transform.rotation, BathCameraObj.transform.rotation, smoothSpeed);
                // Bottom-bar children by mode: 1 for bath, 4 for smash, 5 for groom. Child 0 is
                // hidden in each of these modes and shown again by the fallback branch.
                BottomBar.transform.GetChild(0).gameObject.SetActive(false);
                BottomBar.transform.GetChild(1).gameObject.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("smash") == 1)
            {
                MainCam.transform.position = Vector3.Lerp(MainCam.transform.position, smashCameraObj.transform.position, smoothSpeed);
                MainCam.transform.rotation = Quaternion.Slerp(MainCam.transform.rotation, smashCameraObj.transform.rotation, smoothSpeed);
                BottomBar.transform.GetChild(0).gameObject.SetActive(false);
                BottomBar.transform.GetChild(4).gameObject.SetActive(true);

            }
            else if (PlayerPrefs.GetInt("groom") == 1)
            {
                MainCam.transform.position = Vector3.Lerp(MainCam.transform.position, groomCameraObj.transform.position, smoothSpeed);
                MainCam.transform.rotation = Quaternion.Slerp(MainCam.transform.rotation, groomCameraObj.transform.rotation, smoothSpeed);
                BottomBar.transform.GetChild(0).gameObject.SetActive(false);
                BottomBar.transform.GetChild(5).gameObject.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("play") == 1)
            {
                MainCam.transform.position = Vector3.Lerp(MainCam.transform.position, playCameraObj.transform.position, smoothSpeed);
                MainCam.transform.rotation = Quaternion.Slerp(MainCam.transform.rotation, playCameraObj.transform.rotation, smoothSpeed);
                // Play mode hides child 0 but shows no replacement child.
                BottomBar.transform.GetChild(0).gameObject.SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Breakfast") == 1)
            {
                // DogAreaCamObj is indexed by the stored DogArea value, so the array must cover
                // every area index that can be saved.
                // When smooth is false, the camera is not moved in this branch at all, and the
                // energy and task UI are not refreshed either.
                if (smooth)
                {
                    MainCam.transform.position = Vector3.Lerp(MainCam.transform.position, DogAreaCamObj[PlayerPrefs.GetInt("DogArea")].transform.position + offset, smoothSpeed);
                    MainCam.transform.rotation = Quaternion.Slerp(MainCam.transform.rotation, DogAreaCamObj[PlayerPrefs.GetInt("DogArea")].transform.rotation, smoothSpeed);
                    // The energy fill reads the per-area key, for example "EnergyBar2" in area 2.
                    EnergyFill.GetComponent<Image>().fillAmount = PlayerPrefs.GetFloat("EnergyBar" + PlayerPrefs.GetInt("DogArea"));
                    TotalTaskCalculate();
                }
                BottomBar.transform.GetChild(0).gameObject.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("DogArea") != 11)
            {
                // Children 1, 3, 4 and 5 are all hidden here so that no mode's bar is left showing
                // once every mode flag is off.
                BottomBar.transform.GetChild(3).gameObject.SetActive(false);
                BottomBar.transform.GetChild(0).gameObject.SetActive(true);
                BottomBar.transform.GetChild(1).gameObject.SetActive(false);
                BottomBar.transform.GetChild(4).gameObject.SetActive(false);
                BottomBar.transform.GetChild(5).gameObject.SetActive(false);
            }
            // Train and Entertain both slide the bottom bar out through the "BBar" animator bool.
            // Train also switches off all raycast interaction below.
            if (PlayerPrefs.GetInt("Train") == 1)
            {
                BottomBar.GetComponent<Animator>().SetBool("BBar", false);
            }
            if (PlayerPrefs.GetInt("Entertain") == 1)
            {
                BottomBar.GetComponent<Animator>().SetBool("BBar", false);
            }


            if (PlayerPrefs.GetInt("Train") != 1)
            {
                RaycastHit hit;
                Ray r = Camera.main.ScreenPointToRay(Input.mousePosition);

                // Raycasting is limited to 20 world units. When nothing is hit, none of the flags
                // below are touched, so rayShower, KhaarishShuru, scrubs, raySoap and the others
                // keep whatever values they had from the last hit.
                if (Physics.Raycast(r, out hit, 20))
                {
                    // Smash tags smashobj1 to smashobj8 map to indices 0 to 7 of smashobjs and
                    // objpoints and to obj1 to obj8, so both arrays need at least eight entries.
                    // The checkObjN flag limits each object to one instantiation, and its
                    // raysmashObjN flag is cleared after the hit.
                    if (PlayerPrefs.GetInt("smash") == 1)
                    {
                        if (hit.collider.tag == "smashobj1")
                        {
                            if (checkObj1)
                            {
                                // The copy is placed at the matching spawn point's position and
                                // rotation, and its handle is kept in instantiateObj1. Child 0 of
                                // obj1 is then shown as the marker that this object has been used.
                                instantiateObj1 = Instantiate(smashobjs[0], objpoints[0].transform.position, objpoints[0].transform.rotation);
                                obj1.transform.GetChild(0).gameObject.SetActive(true);
                                checkObj1 = false;
                            }
                            raysmashObj1 = false;
                        }

                        if (hit.collider.tag == "smashobj2" && raysmashObj2)
                        {
                            if (checkObj2)
                            {
                                instantiateObj2 = Instantiate(smashobjs[1], objpoints[1].transform.position, objpoints[1].transform.rotation);
                                obj2.transform.GetChild(0).gameObject.SetActive(true);
                                checkObj2 = false;
                            }
                            raysmashObj2 = false;
                        }

                        if (hit.collider.tag == "smashobj3" && raysmashObj3)
                        {
                            if (checkObj3)
                            {
                                instantiateObj3 = Instantiate(smashobjs[2], objpoints[2].transform.position, objpoints[2].transform.rotation);
                                obj3.transform.GetChild(0).gameObject.SetActive(true);
                                checkObj3 = false;
                            }
                            raysmashObj3 = false;
                        }

                        if (hit.collider.tag == "smashobj4" && raysmashObj4)
                        {
                            if (checkObj4)
                            {
                                instantiateObj4 = Instantiate(smashobjs[3], objpoints[3].transform.position, objpoints[3].transform.rotation);
                                obj4.transform.GetChild(0).gameObject.SetActive(true);
                                checkObj4 = false;
                            }
                            raysmashObj4 = false;
                        }

                        if (hit.collider.tag == "smashobj5" && raysmashObj5)
                        {
                            if (checkObj5)
                            {
                                instantiateObj5 = Instantiate(smashobjs[4], objpoints[4].transform.position, objpoints[4].transform.rotation);
                                obj5.transform.GetChild(0).gameObject.SetActive(true);
                                checkObj5 = false;
                            }
                            raysmashObj5 = false;
                        }

                        if (hit.collider.tag == "smashobj6" && raysmashObj6)
                        {
                            if (checkObj6)
                            {
                                instantiateObj6 = Instantiate(smashobjs[5], objpoints[5].transform.position, objpoints[5].transform.rotation);
                                obj6.transform.GetChild(0).gameObject.SetActive(true);
                                checkObj6 = false;
                            }
                            raysmashObj6 = false;
                        }

                        if (hit.collider.tag == "smashobj7" && raysmashObj7)
                        {
                            if (checkObj7)
                            {
                                instantiateObj7 = Instantiate(smashobjs[6], objpoints[6].transform.position, objpoints[6].transform.rotation);
                                obj7.transform.GetChild(0).gameObject.SetActive(true);
                                checkObj7 = false;
                            }
                            raysmashObj7 = false;
                        }

                        if (hit.collider.tag == "smashobj8" && raysmashObj8)
                        {
                            if (checkObj8)
                            {
                                instantiateObj8 = Instantiate(smashobjs[7], objpoints[7].transform.position, objpoints[7].transform.rotation);
                                obj8.transform.GetChild(0).gameObject.SetActive(true);
                                checkObj8 = false;
                            }
                            raysmashObj8 = false;
                        }
                    }

                    if (PlayerPrefs.GetInt("groom") == 1)
                    {

                        // Each accessory is applied on a hit only while its ray flag is true. The
                        // flag is then cleared, so the accessory is applied once until the flag is
                        // set again.
                        if (hit.collider.tag == "FaceCollider" && rayglasses)
                        {
                            // FindGameObjectWithTag searches the scene on every call and returns a
                            // single active object carrying the tag, so exactly one active object
                            // per tag is expected here.
                            GameObject.FindGameObjectWithTag("FaceCollider").transform.GetChild(0).gameObject.SetActive(true);

                            glassesbtn.transform.GetChild(0).gameObject.SetActive(true);
                            // The "A_smell" reaction is followed by waitInAnim, which after 1.3 s
                            // silences the bark and switches the animation to "AtoC".
                            Instance.InstantiatedGroomCat.GetComponent<Animation>().CrossFade("A_smell");
                            GameObject.FindGameObjectWithTag("particle1").GetComponent<ParticleSystem>().Play();
                            BarkSound.SetActive(true);
                            StartCoroutine(waitInAnim());
                            GlassesBtn = false;
                            rayglasses = false;
                        }
                        if (hit.collider.tag == "CharacterPlayer" && raydress)
                        {
                            // Putting on the dress hides child 0 of the groomed character and
                            // shows child 13 in its place.
                            Instance.InstantiatedGroomCat.transform.GetChild(0).gameObject.SetActive(false);

                            Instance.InstantiatedGroomCat.transform.GetChild(13).gameObject.SetActive(true);
                            dressbtn.transform.GetChild(0).gameObject.SetActive(true);
                            Instance.InstantiatedGroomCat.GetComponent<Animation>().CrossFade("A_smell");
                            GameObject.FindGameObjectWithTag("particle1").GetComponent<ParticleSystem>().Play();
                            BarkSound.SetActive(true);
                            StartCoroutine(waitInAnim());
                            Dressbtn = false;

                            raydress = false;
                        }
                        // All four feet share the single rayshoes flag, and the first block that
                        // runs clears it, so one hit puts on one shoe. A hit on the body matches
                        // the front-right test first: with rayshoes true, clicking the body shows
                        // the F_Rfoot shoe and leaves the other three unchanged.
                        if (hit.collider.tag == "F_Rfoot" || hit.collider.tag == "CharacterPlayer")
                        {
                            if (rayshoes)
                            {
                                GameObject.FindGameObjectWithTag("F_Rfoot").transform.GetChild(0).gameObject.SetActive(true);
                                GameObject.FindGameObjectWithTag("particle1").GetComponent<ParticleSystem>().Play();
                                rayshoes = false;
                            }
                        }
                        if (hit.collider.tag == "F_Lfoot" || hit.collider.tag == "CharacterPlayer")
                        {
                            if (rayshoes)
                            {

                                GameObject.FindGameObjectWithTag("F_Lfoot").transform.GetChild(0).gameObject.SetActive(true);
                                GameObject.FindGameObjectWithTag("particle1").GetComponent<ParticleSystem>().Play();
                                rayshoes = false;
                            }
                        }
                        if (hit.collider.tag == "B_Rfoot" || hit.collider.tag == "CharacterPlayer")
                        {
                            if (rayshoes)
                            {
                                GameObject.FindGameObjectWithTag("B_Rfoot").transform.GetChild(0).gameObject.SetActive(true);
                                GameObject.FindGameObjectWithTag("particle1").GetComponent<ParticleSystem>().Play();
                                rayshoes = false;
                            }
                        }
                        if (hit.collider.tag == "B_Lfoot" || hit.collider.tag == "CharacterPlayer")
                        {
                            if (rayshoes)
                            {
                                // Only the back-left foot plays the "B_wash" animation and the
                                // bark.
                                GameObject.FindGameObjectWithTag("B_Lfoot").transform.GetChild(0).gameObject.SetActive(true);
                                Instance.InstantiatedGroomCat.GetComponent<Animation>().CrossFade("B_wash");
                                StartCoroutine(waitInAnim());
                                BarkSound.SetActive(true);
                                rayshoes = false;
                            }
                        }

                        // This test repeats on every ray hit in groom mode. Once all four shoe
                        // children are active, it plays the particle and marks the shoe button on
                        // each such call.
                        if (GameObject.FindGameObjectWithTag("F_Rfoot").transform.GetChild(0).gameObject.activeInHierarchy && GameObject.FindGameObjectWithTag("F_Lfoot").transform.GetChild(0).gameObject.activeInHierarchy && GameObject.FindGameObjectWithTag("B_Rfoot").transform.GetChild(0).gameObject.activeInHierarchy && GameObject.FindGameObjectWithTag("B_Lfoot").transform.GetChild(0).gameObject.activeInHierarchy)
                        {
                            sheobtn.transform.GetChild(0).gameObject.SetActive(true);
                            GameObject.FindGameObjectWithTag("particle1").GetComponent<ParticleSystem>().Play();
                            SheoBtn = false;
                        }


                    }
                    if (PlayerPrefs.GetInt("Breakfast") == 1 && CamFunctionality.CamMove)
                    {
                        // A bowl counts only when its name matches the current area: with DogArea
                        // 2, a hit on "Food2" tilts it, while a hit on "Food5" or on anything else
                        // resets it.
                        if (hit.collider.tag == "food")
                        {
                            if (hit.collider.name == "Food" + PlayerPrefs.GetInt("DogArea"))
                            {
                                FoodDone = true;
                                if (FoodDone && rayFood)
                                {
                                    // A Slerp with t = 1 returns the target itself, so the bowl
                                    // snaps straight to 50 degrees about z rather than easing
                                    // toward it.
                                    Quaternion target = Quaternion.Euler(0, 0, 50);
                                    Eating.transform.localRotation = Quaternion.Slerp(Drinking.transform.localRotation, target, 1);
                                }
                            }
                            else
                            {
                                FoodDone = false;
                                if (!FoodDone)
                                {
                                    Quaternion target = Quaternion.Euler(0, 0, 0);
                                    Eating.transform.localRotation = Quaternion.Slerp(Drinking.transform.localRotation, target, 1);
                                }
                            }

                        }
                        else
                        {
                            FoodDone = false;
                            if (!FoodDone)
                            {
                                Quaternion target = Quaternion.Euler(0, 0, 0);
                                Eating.transform.localRotation = Quaternion.Slerp(Drinking.transform.localRotation, target, 1);
                            }
                        }

                        // Water mirrors the food logic, using rayWater, WaterDone and the per-area
                        // name "Water" + DogArea.
                        if (hit.collider.tag == "water")
                        {
                            if (hit.collider.name == "Water" + PlayerPrefs.GetInt("DogArea"))
                            {
                                WaterDone = true;

                                if (WaterDone && rayWater)
                                {
                                    Quaternion target = Quaternion.Euler(0, 0, 50);
                                    Drinking.transform.localRotation = Quaternion.Slerp(Drinking.transform.localRotation, target, 1);
                                }
                            }
                            else
                            {
                                WaterDone = false;
                                if (!WaterDone)
                                {
                                    Quaternion target = Quaternion.Euler(0, 0, 0);
                                    Drinking.transform.localRotation = Quaternion.Slerp(Drinking.transform.localRotation, target, 1);
                                }
                            }

                        }
                        else
                        {
                            WaterDone = false;
                            if (!WaterDone)
                            {
                                Quaternion target = Quaternion.Euler(0, 0, 0);
                                Drinking.transform.localRotation = Quaternion.Slerp(Drinking.transform.localRotation, target, 1);
                            }
                        }

                        // With Scrubbing at 0, for areas 0 to 9, the field of view eases toward
                        // 38. For example, at fov 60 with zoomSpeed 2 and deltaTime 0.02, t is
                        // 0.04, giving 60 + (38 − 60) × 0.04 = 59.12. CharacterTemp is indexed by
                        // area, so it needs at least ten entries.
                        if (PlayerPrefs.GetInt("Scrubbing") == 0)
                        {
                            if (PlayerPrefs.GetInt("DogArea") >= 0 && PlayerPrefs.GetInt("DogArea") <= 9)
                            {
                                if (CamFunctionality.CamMove || PlayerPrefs.GetInt("AreaCheck" + PlayerPrefs.GetInt("DogArea")) == 1)
                                {
                                    MainCam.GetComponent<Camera>().fieldOfView = Mathf.Lerp(MainCam.GetComponent<Camera>().fieldOfView, 38f, Time.deltaTime * zoomSpeed);
                                    CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.GetChild(9).gameObject.SetActive(false);
                                    CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.GetChild(9).GetChild(1).gameObject.SetActive(false);
                                    // KhaarishShuru follows the pointer frame by frame: it is true
                                    // only while the ray is over the character.
                                    if (hit.collider.tag == "CharacterPlayer")
                                    {
                                        KhaarishShuru = true;
                                    }
                                    else
                                    {
                                        KhaarishShuru = false;
                                    }

                                }
                            }

                        }
                        else if (PlayerPrefs.GetInt("Scrubbing") == 1)
                        {
                            // With Scrubbing at 1, the touch particle is placed Distance units
                            // along the ray rather than at the hit point. The character also turns
                            // toward a yaw of 40 degrees by 10% of the remaining angle per call,
                            // so from 0 it reaches 4 degrees, then 7.6.
                            if (PlayerPrefs.GetInt("DogArea") >= 0 && PlayerPrefs.GetInt("DogArea") <= 9)
                            {
                                Scrubbing();
                                Vector3 point = r.GetPoint(Distance);


                                ScrubTouchParticle.transform.position = point;
                                Quaternion target = Quaternion.Euler(0, 40, 0);
                                CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.rotation = Quaternion.Slerp(CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.rotation, target, 0.1f);
                                // A hit on DogFace counts as scrubbing only while ScrubUI is true.
                                // Any other hit stops scrubbing and turns off the scrub audio
                                // source.
                                if (hit.collider.tag == "CharacterPlayer" || (hit.collider.tag == "DogFace" && ScrubUI))
                                {
                                    scrubs = true;

                                    CharacterTemp[PlayerPrefs.GetInt("DogArea")].GetComponent<Animation>().CrossFade("idle", CrossfadeVal);
                                }
                                else
                                {
                                    scrubs = false;
                                    TouchScrubbing.GetComponent<AudioSource>().enabled = false;
                                }
                            }
                        }

                        // The dirt names Dirt1, Dirt2 and Dirt3 select DirtObjnum 3, 4 and 5. Any
                        // other object tagged Dirt still sets SafaiShuru but leaves DirtObjnum at
                        // its previous value.
                        if (hit.collider.tag == "Dirt")
                        {
                            SafaiShuru = true;
                            if (hit.collider.name == "Dirt1")
                            {
                                DirtObjnum = 3;
                            }
                            else if (hit.collider.name == "Dirt2")
                            {
                                DirtObjnum = 4;
                            }
                            else if (hit.collider.name == "Dirt3")
                            {
                                DirtObjnum = 5;
                            }
                        }
                        else
                        {
                            SafaiShuru = false;
                        }
                    }

                    if (PlayerPrefs.GetInt("Bath") == 1)
                    {
                        // The character is held in "idle" until "BathSlideCompleted" is saved as
                        // 1.
                        if (PlayerPrefs.GetInt("BathSlideCompleted") != 1)
                        {
                            InstantiatedCharacter.GetComponent<Animation>().CrossFade("idle", CrossfadeVal);
                        }

                        if (hit.collider.tag == "BathArea" || hit.collider.tag == "Bathing" || hit.collider.tag == "OutsideArea" || hit.collider.tag == "DogFace")
                        {
                            // The shower is evaluated only while one of the two showers is
                            // selected. In that case rayShower is true over BathArea or DogFace
                            // and false over Bathing or OutsideArea. With neither shower selected,
                            // hits on these four tags leave rayShower unchanged.
                            if (ShowerBool || Shower2Bool)
                            {
                                if (hit.collider.tag == "BathArea" || hit.collider.tag == "DogFace")
                                {
                                    rayShower = true;
                                }
                                else
                                {
                                    rayShower = false;
                                }
                                // While showerMove is true, the shower particles follow the hit
                                // point and emit, and the character's child 13 particle system
                                // plays. Otherwise emission is turned off.
                                if (showerMove)
                                {
                                    particle = ShowerParticles.GetComponent<ParticleSystem>();
                                    InstantiatedCharacter.transform.GetChild(13).gameObject.GetComponent<ParticleSystem>().Play();
                                    var emission = particle.emission;
                                    emission.enabled = true;

                                    // hit.point is the world-space contact point, so the spray
                                    // lands where the pointer meets the collider.
                                    ShowerParticles.transform.position = hit.point;
                                }
                                else
                                {
                                    particle = ShowerParticles.GetComponent<ParticleSystem>();
                                    var emission = particle.emission;
                                    emission.enabled = false;
                                }
                            }
                        }
                        else
                        {
                            rayShower = false;
                        }
                        if (hit.collider.tag == "CharacterPlayer" || hit.collider.tag == "DogFace")
                        {
                            // Soap takes priority over towel. When neither is selected, a hit on
                            // the character leaves raySoap and rayTowel unchanged.
                            if (SoapBool)
                            {
                                raySoap = true;
                                rayTowel = false;
                            }
                            else if (TowelBool)
                            {
                                rayTowel = true;
                                raySoap = false;
                            }
                        }
                        else
                        {
                            raySoap = false;
                            rayTowel = false;
                        }
                    }
                }
            }
        }
        if (!CamFunctionality.CamMove)
        {
            // "Gold" reads as 0 when it has never been saved, so the coin text shows 0 on a fresh
            // install.
            CoinsText.GetComponent<Text>().text = PlayerPrefs.GetInt("Gold").ToString();

            ExperienceFill.GetComponent<Image>().fillAmount = CurrentExperience;

            if (smooth)
            {
                // Vector3.Slerp interpolates position vectors as directions from the world origin,
                // blending both angle and length, so the camera moves along an arc rather than the
                // straight line Lerp gives.
                MainCam.transform.position = Vector3.Slerp(MainCam.transform.position, DogAreaCamObj[12].transform.position, smoothSpeed);
                MainCam.transform.rotation = Quaternion.Slerp(MainCam.transform.rotation, DogAreaCamObj[12].transform.rotation, smoothSpeed);
            }
            else
            {
                // Without smooth, only the position jumps to the lobby anchor; the rotation is
                // left unchanged.
                MainCam.transform.position = DogAreaCamObj[12].transform.position;
            }
        }

    }
    /// <summary>
    /// The 1.3 s wait covers both reactions. Stopping "A_smell" and "B_wash" together means
    /// whichever one was playing ends before "AtoC" starts.
    /// </summary>
    IEnumerator waitInAnim()
    {

        yield return new WaitForSeconds(1.3f);
        BarkSound.SetActive(false);
        Instance.InstantiatedGroomCat.GetComponent<Animation>().Stop("A_smell");
        Instance.InstantiatedGroomCat.GetComponent<Animation>().Stop("B_wash");
        Instance.InstantiatedGroomCat.GetComponent<Animation>().Play("AtoC");
    }

    #region LobbyPanels
    /// <summary>
    /// Upgrades and total stats are mirror views: this shows lobby buttons 5 and 0 and hides 4 and
    /// 1, and TotalStatsButtonOn does the reverse. The Transparent flag differs between the two.
    /// </summary>
    public void UpgradeButtonOn()
    {
        Transparent = false;
        ButtonSound.GetComponent<AudioSource>().Play();
        LobbyButtons.transform.GetChild(4).gameObject.SetActive(false);
        LobbyButtons.transform.GetChild(5).gameObject.SetActive(true);
        LobbyButtons.transform.GetChild(1).gameObject.SetActive(false);
        LobbyButtons.transform.GetChild(0).gameObject.SetActive(true);
        // PlayerPrefs.GetInt returns 0 for a missing key, so on the first visit the enclosure
        // count starts at 1 and is saved before it is displayed.
        if (PlayerPrefs.GetInt("EnclosureUnlock") == 0)
        {
            PlayerPrefs.SetInt("EnclosureUnlock", 1);
        }

        UpgradesPanel.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt("EnclosureUnlock").ToString();

        OverallStats.SetActive(false);
        UpgradesPanel.SetActive(true);

    }

    public void TotalStatsButtonOn()
    {
        Transparent = true;
        ButtonSound.GetComponent<AudioSource>().Play();
        LobbyButtons.transform.GetChild(0).gameObject.SetActive(false);
        LobbyButtons.transform.GetChild(1).gameObject.SetActive(true);
        LobbyButtons.transform.GetChild(5).gameObject.SetActive(false);
        LobbyButtons.transform.GetChild(4).gameObject.SetActive(true);
        UpgradesPanel.SetActive(false);
        OverallStats.SetActive(true);
    }
    #endregion
    /// <summary>
    /// Loops from area 0 through DogArea inclusive, but only indices 0 to 9 are written, so Average
    /// needs ten entries. Both sliders are overwritten on each pass and end up showing the last
    /// area in range. With DogArea 11 that is area 9, and task values of 1, 0.5 and 0 give (1 + 0.5
    /// + 0) / 3 = 0.5.
    /// </summary>
    private void TotalTaskCalculate()
    {

        for (int i = 0; i <= PlayerPrefs.GetInt("DogArea"); i++)
        {
            if (i >= 0 && i < 10)
            {
                Average[i] = (PlayerPrefs.GetFloat("FoodTask" + i) + PlayerPrefs.GetFloat("TrainTask" + i) + PlayerPrefs.GetFloat("BathTask" + i)) / 3;
                TaskSlider.transform.GetChild(1).GetChild(0).GetComponent<Image>().fillAmount = Average[i];
                TaskSliderStats.transform.GetChild(1).GetChild(0).GetComponent<Image>().fillAmount = Average[i];
            }


        }
    }

    /// <summary>
    /// Static, so it shares currentTime with every caller. The total is saved to "TotalTimePlay" on
    /// each call.
    /// </summary>
    public static void GameTimeCalculate()
    {
        currentTime += Time.deltaTime;
        PlayerPrefs.SetFloat("TotalTimePlay", currentTime);
        System.TimeSpan time = System.TimeSpan.FromSeconds(currentTime);
        // Whole hours, days included: 90061 seconds displays as 25H:01M:01S.
        timerFormatted = string.Format("{0:D2}H:{1:D2}M:{2:D2}S", (int)time.TotalHours, time.Minutes, time.Seconds);
    }

    #region TaskCompleteCode
    /// <summary>
    /// Walks LengthCheck across the areas, bounded by the number of active objects tagged
    /// CharacterPlayer. A finished area reopens the popup after 1.5 s, and an unfinished one is
    /// passed over by a recursive call. An area whose "AreaCheck" is not 1, or the end of the list,
    /// closes the loading view and reloads the scene after 3 s, with LoadFalse following at 5 s.
    /// </summary>
    public void TaskCompleteClose()
    {
        ButtonSound.GetComponent<AudioSource>().Play();
        TaskCompletedObj.GetComponent<Animator>().SetBool("Complete", false);

        GameObject.Find("MainCamTouch").transform.GetChild(2).gameObject.SetActive(true);


        if (LengthCheck < GameObject.FindGameObjectsWithTag("CharacterPlayer").Length && PlayerPrefs.GetInt("AreaCheck" + LengthCheck) == 1)
        {
            // The next popup is shown only when that area's average reaches 1. Otherwise that
            // area is passed over for the next one.
            if (Average[LengthCheck] >= 1 && PlayerPrefs.GetInt("AreaCheck" + LengthCheck) == 1)
            {
                // Invoke looks the method up by name on this component, so renaming
                // TaskCompleteAnim also means changing this string. TaskCompletionCheck runs
                // before LengthCheck moves on, so it still sees the area that has just finished.
                Invoke("TaskCompleteAnim", 1.5f);
                TaskCompletionCheck();
                LengthCheck++;
            }
            else
            {
                LengthCheck++;
                // The recursive call plays the button sound again and clears the "Complete" bool
                // once more. Its depth is limited by the number of areas left before LengthCheck
                // reaches the character count.
                TaskCompleteClose();
            }

        }
        else
        {
            LoadingView.GetComponent<Animator>().SetBool("Load", false);
            Invoke("LoadFalse", 5f);
            Invoke("ReloadScene", 3f);
        }
    }

    void TaskCompleteAnim()
    {
        TaskCompletedObj.GetComponent<Animator>().SetBool("Complete", true);
    }

    /// <summary>
    /// Toggles between the main view and bath mode through the "Main" and "Bath" flags, which are
    /// always written as opposite values. Entering bath mode shows the bathing and recording
    /// panels. Leaving it destroys the bath character, sets the named menu animators back and hides
    /// the tool highlights.
    /// </summary>
    void BathPref()
    {
        if (PlayerPrefs.GetInt("Main") == 1)
        {
            PlayerPrefs.SetInt("Bath", 1);
            PlayerPrefs.SetInt("Main", 0);
            BathingPanel.SetActive(true);
            Coin.GetComponent<Animator>().SetBool("Coin", false);
            RecordingController.SetActive(true);
            RecordingPanel.SetActive(true);
            RecordingPanel.GetComponent<Animator>().SetBool("record", true);
            BottomBar.GetComponent<Animator>().SetBool("BBar", true);
        }
        else
        {
            PlayerPrefs.SetInt("Bath", 0);
            PlayerPrefs.SetInt("Main", 1);
            Destroy(InstantiatedCharacter);
            BottomBar.GetComponent<Animator>().SetBool("BBar", false);
            BottomBar.transform.GetChild(1).gameObject.SetActive(false);
            // GameObject.Find matches active objects by name only, so TopBanner, Train, BathB,
            // NightButton, MainMenu and Back must be active under exactly these names at this
            // point.
            GameObject.Find("TopBanner").GetComponent<Animator>().SetBool("Bar", false);
            GameObject.Find("Train").GetComponent<Animator>().SetBool("Train", true);
            GameObject.Find("BathB").GetComponent<Animator>().SetBool("Bath", true);
            GameObject.Find("NightButton").GetComponent<Animator>().SetBool("Night", true);

            GameObject.Find("MainMenu").GetComponent<Animator>().SetBool("Main", true);
            GameObject.Find("Back").GetComponent<Animator>().SetBool("Back", false);
            Shower.transform.GetChild(0).gameObject.SetActive(false);
            Shower2.transform.GetChild(0).gameObject.SetActive(false);
            Towel.transform.GetChild(0).gameObject.SetActive(false);
            Soap.transform.GetChild(0).gameObject.SetActive(false);
            RecordingController.SetActive(false);
            RecordingPanel.GetComponent<Animator>().SetBool("record", false);
            RecordingPanel.SetActive(false);
            BathingPanel.SetActive(false);
            // PopUpBoolWait is invoked by name five seconds after leaving the bath.
            Invoke("PopUpBoolWait", 5f);
        }
    }
    #endregion
}
