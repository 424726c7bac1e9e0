/*
 * Unity component with no members and no behaviour.
 */
using UnityEngine;
using pumpkin.display;
using p31.rest;

public class StoreKitEventListener : MonoBehaviour
{
}
