/*
 * Runs once per run, guarded by a static flag. It records whether PlayerPrefs already held "id" by
 * storing "new" as "f" or "t", and creates the id when it is absent.
 */
using UnityEngine;

public class Checker : MonoBehaviour {
    private static bool isCheck = false;

    void Start() {
        if (!isCheck) { 
            if (PlayerPrefs.HasKey("id")) {
                print(PlayerPrefs.GetString("id"));
                PlayerPrefs.SetString("new", "f");
            }
            else {
                print("fuuu");
                PlayerPrefs.SetString("new", "t");
                PlayerPrefs.SetString("id", "1001");
            }
            isCheck = true;
        }
    }
}
