/*
 * An empty MonoBehaviour that declares no fields or methods.
 */
using SimpleJSON;
using UnityEngine;
using UnityEngine.UI;

public class InvestmentPopupUIManager : MonoBehaviour
{
}
