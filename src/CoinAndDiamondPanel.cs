/*
 * Displays the local player's coin and diamond totals and hides the two plus buttons, whose
 * listeners would switch to the gem-and-coin store. Awake writes the raw numbers. OnEnable and the
 * player-data-changed message rewrite them through GetValueHelper, so the text refreshes whenever
 * the panel is re-enabled or that message arrives.
 */
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;
using Google.Protobuf;

public class CoinAndDiamondPanel : MonoBehaviour
{
    public Text coinCount;
    public Text diamondCount;

    public Button plusCoinBtn;
    public Button plusDiamonBtn;

    private void Awake()
    {
        coinCount = transform.FindChildRecursive("CoinCount").GetComponent<Text>();
        coinCount.text = DataCenter.Instance.MyPlayerMsg.BasicData.CoinCount.ToString();
        diamondCount = transform.FindChildRecursive("DiamondCount").GetComponent<Text>();
        diamondCount.text = DataCenter.Instance.MyPlayerMsg.BasicData.Diamond.ToString();
        plusCoinBtn = transform.FindChildRecursive("PlusCoin").GetComponent<Button>();
        plusDiamonBtn = transform.FindChildRecursive("PlusDiamond").GetComponent<Button>();

        plusCoinBtn.gameObject.SetActive(false);
        plusDiamonBtn.gameObject.SetActive(false);

        plusCoinBtn.onClick.AddListener(() => {
            ViewManager.Instance.SwitchView("Store/NewStoreView", StorePart.GemAndCoinStore);
        });

        plusDiamonBtn.onClick.AddListener(() =>
        {
            ViewManager.Instance.SwitchView("Store/NewStoreView", StorePart.GemAndCoinStore);
        });
    }

    public void OnEnable()
    {
        coinCount.text = GetValueHelper.Instance.GetValue((int)DataCenter.Instance.MyPlayerMsg.BasicData.CoinCount);
        diamondCount.text = GetValueHelper.Instance.GetValue((int)DataCenter.Instance.MyPlayerMsg.BasicData.Diamond);
    }

    public void ReciveMessage(IMessage message)
    {
        OPCODE_GAME code = message.OpCode();
        switch (code)
        {
            // Only this opcode triggers a refresh, and all other opcodes are ignored.
            case OPCODE_GAME.MsgMyPlayerDateChanged:
                coinCount.text = GetValueHelper.Instance.GetValue((int)DataCenter.Instance.MyPlayerMsg.BasicData.CoinCount);
                diamondCount.text = GetValueHelper.Instance.GetValue((int)DataCenter.Instance.MyPlayerMsg.BasicData.Diamond);

                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Abbreviates a count with two decimals: values from 1000 up become thousands with "K", and
    /// values from 1,000,000 up become millions with "M". For example, 1500 gives "1.50K", 2500000
    /// gives "2.50M", and 999 stays "999".
    /// </summary>
    string GetValue(int value)
    {
        string result = string.Empty;
        if (value >= 1000)
        {
            if (value >= 1000000)
            {
                // The float quotient is turned into a string and parsed back as a decimal before
                // it is formatted with "0.00".
                result = (Convert.ToDecimal(value / 1000000f + "")).ToString("0.00") + "M";
            }
            else
            {
                result = (Convert.ToDecimal(value / 1000.0f + "")).ToString("0.00") + "K";
            }
        }
        else
        {
            result = value.ToString();
        }
        return result;
    }
}
