/// <summary>
/// Holds one purchasable product's details, filled through setters and read back through matching
/// getters with no checks or conversion. Unset fields keep their defaults: empty strings, zero
/// prices, -1 for both counts and 0 for the CND start time. SetPrice_Micros writes the value that
/// GetPrice returns, which Pay_ToPopup divides by 1,000,000 to get the old price. GetCND_Start_time
/// supplies the start of that popup's countdown. setCount sets the overall and daily counts
/// together.
/// </summary>
public class Product_Pay
{
    private string productID = string.Empty;
    private long price = 0;
    private long price_amount_micros = 0;
    private string format_price = string.Empty;
    private string price_currency_code = string.Empty;
    private string title = string.Empty;
    private string description = string.Empty;
    private int allCount = -1;
    private int dayCount = -1;
	//希德斯完成时间
	private int CND_Start_time = 0;
    public Product_Pay()
    {
    }

	//希德斯完成时间
	public void setCND_Start_time(int time)
	{
		CND_Start_time = time;
	}
    public void setCount(int all, int day)
    {
        allCount = all;
        dayCount = day;
        
    }

    public void SetProductID(string value)
    {
        this.productID = value;
    }

    public void SetPrice_Micros(long value)
    {
        this.price = value;
    }

    public void SetPrice_amount_micros(long value)
    {
        this.price_amount_micros = value;
    }

    public void SetPrice_currency_code(string value)
    {
        this.price_currency_code = value;
    }

    public void SetFormattedPrice(string formatPrice)
    {
        this.format_price = formatPrice;
    }

    public void SetTitle(string value)
    {
        this.title = value;
    }

    public void SetDescription(string value)
    {
        this.description = value;
    }

	public int GetCND_Start_time()
	{
		return this.CND_Start_time;
	}

    public string GetProductID()
    {
        return this.productID;
    }

    public long GetPrice()
    {
        return this.price;
    }

    public string GetFormat_Price()
    {
        return this.format_price;
    }

    public long GetPrice_amount_micros()
    {
        return this.price_amount_micros;
    }

    public string GetPrice_currency_code()
    {
        return this.price_currency_code;
    }

    public string GetTitle()
    {
        return this.title;
    }

    public string GetDescription()
    {
        return this.description;
    }

    public int GetAllCount()
    {
        return this.allCount;
    }

    public int GetDayCount()
    {
        return this.dayCount;
    }
}
