/*
 * Gives typed access to the UI pieces of one store row. Each property finds its named child under
 * this transform on first use and caches the component for later calls. CoinNum and BuyNum read
 * and write the Coin and Num texts as integers, and BuyNum also writes each new value into Num1.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
public class OBItme : MonoBehaviour {

    private Image _MyImage;
    public Image MyImage
    {
        get {
            if (_MyImage==null) {
                _MyImage = transform.Find("Image").GetComponent<Image>();
            }
            return _MyImage;
        }
    }
    private Text _Name;
    public Text Name {
        get {
            if (_Name==null) {
                _Name = transform.Find("Name").GetComponent<Text>();
            }
            return _Name;
        }
    }

    private Text _Coin;
    public Text Coin
    {
        get {
            if (_Coin==null) {
                _Coin = transform.Find("Coin").GetComponent<Text>();
            }
            return _Coin;
        }
    }
    public int CoinNum
    {
        // Parses the shown text, so text that is not a whole number makes Convert.ToInt32 throw.
        get {return Convert.ToInt32(Coin.text); }
        set { Coin.text = value.ToString(); }

    }



    private Text _Num;
    public Text Num
    {
        get
        {
            if (_Num==null)
            {
                _Num = transform.Find("Num").GetComponent<Text>();
            }

            return _Num;
        }
    }

    private Text _Num1;
    public Text Num1
    {
        get
        {
            if (_Num1 == null)
            {
                _Num1 = transform.Find("Num1").GetComponent<Text>();
            }

            return _Num1;
        }
    }


    public int BuyNum
    {
        get { return Convert.ToInt32(Num.text); }
        set {
            Num.text = value.ToString();
            // Copies Num's text instead of formatting it again, so after a set both labels show
            // the same text; the getter reads Num only.
            Num1.text = Num.text;
            }
    }

    private Button _MinButton;
    public Button MinButton
    {
        get
        {
            if (_MinButton==null)
            {
                _MinButton = transform.Find("MinButton").GetComponent<Button>();
            }

            return _MinButton;
        }
    }



    private Button _MaxButton;
    public Button MaxButton
    {
        get
        {
            if (_MaxButton == null)
            {
                _MaxButton = transform.Find("MaxButton").GetComponent<Button>();
            }

            return _MaxButton;
        }
    }

    // Use this for initialization
    void Start()
    {

      
    }
}
