/*
 * Acts as a static spawner for particle and hit effects. Start publishes this component in the
 * static effMain, and each static method instantiates one of its assigned prefabs at the given
 * position with no rotation. AtkEffect and SplashEffect do nothing until effMain is set, and they
 * attach EffectObj so the clone removes itself after its particle duration. The other methods
 * dereference effMain directly, so they need an EffectMain whose Start has already run.
 */
using System;
using UnityEngine;

[Serializable()]
public class EffectMain : MonoBehaviour
{
  public ParticleEmitter stareffect;
  public ParticleEmitter generic;
  public ParticleEmitter line;
  public Transform hit_tgt_1;
  public Transform hit_tgt_2;
  public Transform hit_tgt_3;
  public Transform hit_wall;
  public Transform hashira;
  public Transform hashira2;
  public Transform hashira3;
  public Transform hashira4;
  public GameObject atk;
  public GameObject splash;

  /// <summary>
  /// Holds the last EffectMain whose Start ran; it is static, so every caller shares it, and it is
  /// not serialized.
  /// </summary>
  [NonSerialized]
  public static EffectMain effMain;

  public virtual void Start()
  {
    // Looks up this object's EffectMain component by type name, which returns this instance when
    // it is the only one.
    effMain = (EffectMain)gameObject.GetComponent("EffectMain");
  }

  public virtual void Update()
  {
  }

  public static void AtkEffect(Vector3 pos)
  {
    if (effMain != null)
    {
      GameObject a = (GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)effMain.atk, pos, Quaternion.identity);
      // EffectObj reads the clone's ParticleSystem in its Start, so the atk and splash prefabs
      // must carry one.
      a.AddComponent(typeof(EffectObj));
    }
  }

  public static void SplashEffect(Vector3 pos)
  {
    if (effMain != null)
    {
      GameObject a = (GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)effMain.splash, pos, Quaternion.identity);
      a.AddComponent(typeof(EffectObj));
    }
  }

  public static void StarEffect(Vector3 pos)
  {
    // Unlike AtkEffect, there is no null check here and no EffectObj is added.
    UnityEngine.Object.Instantiate((UnityEngine.Object)effMain.stareffect, pos, Quaternion.identity);
  }

  public static void GenericEffect(Vector3 pos)
  {
    UnityEngine.Object.Instantiate((UnityEngine.Object)effMain.generic, pos, Quaternion.identity);
  }

  public static void LineEffect(Vector3 pos)
  {
    UnityEngine.Object.Instantiate((UnityEngine.Object)effMain.line, pos, Quaternion.identity);
  }

  public static void HitShotEffect1(Vector3 pos)
  {
    UnityEngine.Object.Instantiate((UnityEngine.Object)effMain.hit_tgt_1, pos, Quaternion.identity);
  }

  public static void HitShotEffect2(Vector3 pos)
  {
    UnityEngine.Object.Instantiate((UnityEngine.Object)effMain.hit_tgt_2, pos, Quaternion.identity);
  }

  public static void HitShotEffect3(Vector3 pos)
  {
    UnityEngine.Object.Instantiate((UnityEngine.Object)effMain.hit_tgt_3, pos, Quaternion.identity);
  }

  public static void HitWallEffect(Vector3 pos)
  {
    UnityEngine.Object.Instantiate((UnityEngine.Object)effMain.hit_wall, pos, Quaternion.identity);
  }

  public static void HashiraEffect(Vector3 pos)
  {
    UnityEngine.Object.Instantiate((UnityEngine.Object)effMain.hashira, pos, Quaternion.identity);
  }

  public static void Hashira2Effect(Vector3 pos)
  {
    UnityEngine.Object.Instantiate((UnityEngine.Object)effMain.hashira2, pos, Quaternion.identity);
  }

  public static void Hashira3Effect(Vector3 pos)
  {
    UnityEngine.Object.Instantiate((UnityEngine.Object)effMain.hashira3, pos, Quaternion.identity);
  }

  public static void Hashira4Effect(Vector3 pos)
  {
    UnityEngine.Object.Instantiate((UnityEngine.Object)effMain.hashira4, pos, Quaternion.identity);
  }

  public virtual void Main()
  {
  }

}
