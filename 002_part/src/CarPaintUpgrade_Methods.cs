/// <summary>
/// Runs a shop for the paint colours of the car whose name was last passed to checkAndUnlockPaint,
/// keeping coins and purchases in PlayerPrefs. checkAndUnlockPaint reads a "purchased" flag for
/// each lockable paint and shows or hides its lock and price widgets. Each paint from 3 to 8 has a
/// Clicked handler, which only plays a click and shows a confirm popup with the price. It also has
/// a Confirm handler, which does the spending. A Confirm handler either shows an insufficient-cash
/// popup, or deducts the price, saves the flag and re-runs checkAndUnlockPaint so the tiles update
/// at once. updatePaintTiles marks which paint is currently chosen, and it depends on selectedCar
/// already having been set.
/// </summary>
[System.Serializable]
public class CarPaintUpgrade_Methods : UnityEngine.MonoBehaviour {
    
    /// <summary>
    /// One entry per lockable paint: element i belongs to paint number i + 3, the same pairing used
    /// by paintLockButtons.
    /// </summary>
    public UnityEngine.UI.Button[] paintCoinsText;
    
    /// <summary>
    /// Indexed directly by paint number, not offset like the price and lock arrays, so it needs at
    /// least paintCoinsText.Length + 3 entries.
    /// </summary>
    public UnityEngine.UI.Button[] paintButtons;
    
    public UnityEngine.UI.Button[] paintLockButtons;
    
    /// <summary>
    /// Must be at least as long as paintButtons, because updatePaintTiles indexes it by the same i;
    /// normalimages has the same rule.
    /// </summary>
    public UnityEngine.Sprite[] selectedimages;
    
    public UnityEngine.Sprite[] normalimages;
    
    /// <summary>
    /// Default prices; Unity serializes public fields, so values set in the Inspector replace
    /// these.
    /// </summary>
    public int PAINT3_PRICE = 500;
    
    public int PAINT4_PRICE = 500;
    
    public int PAINT5_PRICE = 1000;
    
    public int PAINT6_PRICE = 1000;
    
    public int PAINT7_PRICE = 1500;
    
    public int PAINT8_PRICE = 2500;
    
    public string selectedCar;
    
    public CarUpgradeScreen_MyScript carupgrade;
    
    public ConfirmPopUp_Script confirmPopUp_Script;
    
    public UnityEngine.GameObject PopUp_GO;
    
    private int soundEnabled;
    
    public virtual void Start() {
        // Read only once here, so a later change to "GameSound" has no effect on playClickSound
        // until Start runs again.
        this.soundEnabled = UnityEngine.PlayerPrefs.GetInt("GameSound", 1);
        this.confirmPopUp_Script = this.PopUp_GO.GetComponent<ConfirmPopUp_Script>();
        // An object tagged "SelectedCar" carrying CarUpgradeScreen_MyScript must exist when Start
        // runs, or the lookups that follow fail.
        UnityEngine.GameObject selectedCar_GO = UnityEngine.GameObject.FindGameObjectWithTag("SelectedCar");
        this.carupgrade = selectedCar_GO.GetComponent<CarUpgradeScreen_MyScript>();
    }
    
    public virtual void checkAndUnlockPaint(string carname) {
        this.selectedCar = carname;
        int gap = 0;
        // The loop covers only paints 3 and up, so the interactable state of paint buttons 0 to 2
        // is left as it was.
        for (int i = 0; (i < ((System.Array)(this.paintCoinsText)).Length); ++i) {
            gap = (i + 3);
            // The key is built from the car name and paint number, e.g. car "A" and i = 2 give
            // "A_paint5_purchased". A missing key counts as "false".
            string paintPurchased = UnityEngine.PlayerPrefs.GetString((((this.selectedCar + "_paint") + gap) + "_purchased"), "false");
            if ((paintPurchased == "true")) {
                ((UnityEngine.Component)(this.paintCoinsText[i])).gameObject.SetActive(false);
                // Uses gap rather than i, because paintButtons holds every paint while the other
                // two arrays start at paint 3.
                this.paintButtons[gap].interactable = true;
                ((UnityEngine.Component)(this.paintLockButtons[i])).gameObject.SetActive(false);
            }
            else {
                ((UnityEngine.Component)(this.paintCoinsText[i])).gameObject.SetActive(true);
                this.paintButtons[gap].interactable = false;
                ((UnityEngine.Component)(this.paintLockButtons[i])).gameObject.SetActive(true);
            }
        }
    }
    
    public virtual void updatePaintTiles() {
        // If checkAndUnlockPaint has not run yet, selectedCar is null and the key becomes just
        // "_color". With no stored value, paint 0 is shown as selected.
        int selPaint = UnityEngine.PlayerPrefs.GetInt((this.selectedCar + "_color"), 0);
        for (int i = 0; (i < this.paintButtons.Length); i++) {
            if ((i == selPaint)) {
                this.paintButtons[i].image.sprite = this.selectedimages[i];
            }
            else {
                this.paintButtons[i].image.sprite = this.normalimages[i];
            }
        }
    }
    
    public virtual void unlockPaint3Confirm() {
        int coins = default(int);
        coins = UnityEngine.PlayerPrefs.GetInt("TotalCoins", 0);
        // Strictly less than, so an exact balance is enough: 500 coins buy paint 3 and leave 0.
        if ((coins < this.PAINT3_PRICE)) {
            string message = Language.Get("INSUFFICIENT_CASH_MESSAGE");
            this.confirmPopUp_Script.showPopUp(message, "BuyCash");
        }
        else {
            // Coins are saved before the purchase flag. With 1200 coins, for example, this stores
            // 700, and then updateTotalCoinsText shows the new balance.
            coins = (coins - this.PAINT3_PRICE);
            UnityEngine.PlayerPrefs.SetInt("TotalCoins", coins);
            this.carupgrade.updateTotalCoinsText();
            UnityEngine.PlayerPrefs.SetString((this.selectedCar + "_paint3_purchased"), "true");
            // Running this again hides the lock and price for the paint just bought and makes its
            // button interactable.
            this.checkAndUnlockPaint(this.selectedCar);
        }
    }
    
    public virtual void unlockPaint3Clicked() {
        this.playClickSound();
        string message = Language.Get("UPGRADE_PAINT_MESSAGE");
        // Every "1" in the localized text is replaced, not just the first, and the price is
        // written with a trailing space.
        message = message.Replace("1", (this.PAINT3_PRICE + " "));
        // Only opens the popup with the action name "UpgradePaint3". No coins change until
        // unlockPaint3Confirm runs.
        this.confirmPopUp_Script.showPopUp(message, "UpgradePaint3");
    }
    
    public virtual void unlockPaint4Confirm() {
        int coins = default(int);
        coins = UnityEngine.PlayerPrefs.GetInt("TotalCoins", 0);
        if ((coins < this.PAINT4_PRICE)) {
            string message = Language.Get("INSUFFICIENT_CASH_MESSAGE");
            this.confirmPopUp_Script.showPopUp(message, "BuyCash");
        }
        else {
            // Same flow as unlockPaint3Confirm, but with paint 4's price and key.
            coins = (coins - this.PAINT4_PRICE);
            UnityEngine.PlayerPrefs.SetInt("TotalCoins", coins);
            this.carupgrade.updateTotalCoinsText();
            UnityEngine.PlayerPrefs.SetString((this.selectedCar + "_paint4_purchased"), "true");
            this.checkAndUnlockPaint(this.selectedCar);
        }
    }
    
    public virtual void unlockPaint4Clicked() {
        this.playClickSound();
        string message = Language.Get("UPGRADE_PAINT_MESSAGE");
        message = message.Replace("1", (this.PAINT4_PRICE + " "));
        this.confirmPopUp_Script.showPopUp(message, "UpgradePaint4");
    }
    
    public virtual void unlockPaint5Confirm() {
        int coins = default(int);
        coins = UnityEngine.PlayerPrefs.GetInt("TotalCoins", 0);
        if ((coins < this.PAINT5_PRICE)) {
            string message = Language.Get("INSUFFICIENT_CASH_MESSAGE");
            this.confirmPopUp_Script.showPopUp(message, "BuyCash");
        }
        else {
            // Paint 5 at its default price of 1000: a balance of 1200 becomes 200 before the flag
            // is saved.
            coins = (coins - this.PAINT5_PRICE);
            UnityEngine.PlayerPrefs.SetInt("TotalCoins", coins);
            this.carupgrade.updateTotalCoinsText();
            UnityEngine.PlayerPrefs.SetString((this.selectedCar + "_paint5_purchased"), "true");
            this.checkAndUnlockPaint(this.selectedCar);
        }
    }
    
    public virtual void unlockPaint5Clicked() {
        this.playClickSound();
        string message = Language.Get("UPGRADE_PAINT_MESSAGE");
        message = message.Replace("1", (this.PAINT5_PRICE + " "));
        this.confirmPopUp_Script.showPopUp(message, "UpgradePaint5");
    }
    
    public virtual void unlockPaint6Confirm() {
        int coins = default(int);
        coins = UnityEngine.PlayerPrefs.GetInt("TotalCoins", 0);
        if ((coins < this.PAINT6_PRICE)) {
            string message = Language.Get("INSUFFICIENT_CASH_MESSAGE");
            this.confirmPopUp_Script.showPopUp(message, "BuyCash");
        }
        else {
            coins = (coins - this.PAINT6_PRICE);
            UnityEngine.PlayerPrefs.SetInt("TotalCoins", coins);
            this.carupgrade.updateTotalCoinsText();
            UnityEngine.PlayerPrefs.SetString((this.selectedCar + "_paint6_purchased"), "true");
            this.checkAndUnlockPaint(this.selectedCar);
        }
    }
    
    public virtual void unlockPaint6Clicked() {
        this.playClickSound();
        string message = Language.Get("UPGRADE_PAINT_MESSAGE");
        message = message.Replace("1", (this.PAINT6_PRICE + " "));
        this.confirmPopUp_Script.showPopUp(message, "UpgradePaint6");
    }
    
    public virtual void unlockPaint7Confirm() {
        int coins = default(int);
        coins = UnityEngine.PlayerPrefs.GetInt("TotalCoins", 0);
        if ((coins < this.PAINT7_PRICE)) {
            string message = Language.Get("INSUFFICIENT_CASH_MESSAGE");
            this.confirmPopUp_Script.showPopUp(message, "BuyCash");
        }
        else {
            coins = (coins - this.PAINT7_PRICE);
            UnityEngine.PlayerPrefs.SetInt("TotalCoins", coins);
            this.carupgrade.updateTotalCoinsText();
            UnityEngine.PlayerPrefs.SetString((this.selectedCar + "_paint7_purchased"), "true");
            this.checkAndUnlockPaint(this.selectedCar);
        }
    }
    
    public virtual void unlockPaint7Clicked() {
        this.playClickSound();
        string message = Language.Get("UPGRADE_PAINT_MESSAGE");
        message = message.Replace("1", (this.PAINT7_PRICE + " "));
        this.confirmPopUp_Script.showPopUp(message, "UpgradePaint7");
    }
    
    public virtual void unlockPaint8Confirm() {
        int coins = default(int);
        coins = UnityEngine.PlayerPrefs.GetInt("TotalCoins", 0);
        if ((coins < this.PAINT8_PRICE)) {
            string message = Language.Get("INSUFFICIENT_CASH_MESSAGE");
            this.confirmPopUp_Script.showPopUp(message, "BuyCash");
        }
        else {
            // Paint 8 has the highest default price. The steps match the other Confirm handlers.
            coins = (coins - this.PAINT8_PRICE);
            UnityEngine.PlayerPrefs.SetInt("TotalCoins", coins);
            this.carupgrade.updateTotalCoinsText();
            UnityEngine.PlayerPrefs.SetString((this.selectedCar + "_paint8_purchased"), "true");
            this.checkAndUnlockPaint(this.selectedCar);
        }
    }
    
    public virtual void unlockPaint8Clicked() {
        this.playClickSound();
        string message = Language.Get("UPGRADE_PAINT_MESSAGE");
        message = message.Replace("1", (this.PAINT8_PRICE + " "));
        this.confirmPopUp_Script.showPopUp(message, "UpgradePaint8");
    }
    
    public virtual void playClickSound() {
        if ((this.soundEnabled == 1)) {
            // Needs an AudioSource on this same GameObject. Each click restarts that source's
            // clip.
            UnityEngine.AudioSource audio = this.GetComponent<UnityEngine.AudioSource>();
            audio.Play();
        }
    }
    
    public virtual void Main() {
    }
}
