/*
 * Component with empty Start and Update, so it adds no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class WinUI : MonoBehaviour

{
    void Start()
    {

    }

    void Update()
    {


    }
}
