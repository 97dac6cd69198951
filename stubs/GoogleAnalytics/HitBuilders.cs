// Stand-in for Google Analytics for Unity's hit builders: they only hold the values that GoogleAnalyticsV4 logs.
using System.Collections.Generic;
using System.Text;

public abstract class HitBuilder<T> where T : HitBuilder<T>
{
    private readonly SortedDictionary<int, string> _customDimensions = new SortedDictionary<int, string>();

    public T SetCustomDimension(int dimensionNumber, string value)
    {
        _customDimensions[dimensionNumber] = value;
        return (T)this;
    }

    protected abstract string Values();

    public override string ToString()
    {
        var text = new StringBuilder(Values());
        foreach (var dimension in _customDimensions)
        {
            text.Append(" cd").Append(dimension.Key).Append('=').Append(dimension.Value);
        }
        return text.ToString();
    }
}

public class EventHitBuilder : HitBuilder<EventHitBuilder>
{
    public string category = string.Empty;
    public string action = string.Empty;
    public string label = string.Empty;
    public long value;

    public EventHitBuilder SetEventCategory(string eventCategory)
    {
        category = eventCategory;
        return this;
    }

    public EventHitBuilder SetEventAction(string eventAction)
    {
        action = eventAction;
        return this;
    }

    public EventHitBuilder SetEventLabel(string eventLabel)
    {
        label = eventLabel;
        return this;
    }

    public EventHitBuilder SetEventValue(long eventValue)
    {
        value = eventValue;
        return this;
    }

    protected override string Values()
    {
        return string.Format("category={0} action={1} label={2} value={3}", category, action, label, value);
    }
}

public class TimingHitBuilder : HitBuilder<TimingHitBuilder>
{
    public string category = string.Empty;
    public long interval;
    public string name = string.Empty;
    public string label = string.Empty;

    public TimingHitBuilder SetTimingCategory(string timingCategory)
    {
        category = timingCategory;
        return this;
    }

    public TimingHitBuilder SetTimingInterval(long timingInterval)
    {
        interval = timingInterval;
        return this;
    }

    public TimingHitBuilder SetTimingName(string timingName)
    {
        name = timingName;
        return this;
    }

    public TimingHitBuilder SetTimingLabel(string timingLabel)
    {
        label = timingLabel;
        return this;
    }

    protected override string Values()
    {
        return string.Format("category={0} interval={1} name={2} label={3}", category, interval, name, label);
    }
}

public class TransactionHitBuilder : HitBuilder<TransactionHitBuilder>
{
    public string transactionID = string.Empty;
    public string affiliation = string.Empty;
    public double revenue;
    public double tax;
    public double shipping;
    public string currencyCode = string.Empty;

    public TransactionHitBuilder SetTransactionID(string id)
    {
        transactionID = id;
        return this;
    }

    public TransactionHitBuilder SetAffiliation(string transactionAffiliation)
    {
        affiliation = transactionAffiliation;
        return this;
    }

    public TransactionHitBuilder SetRevenue(double transactionRevenue)
    {
        revenue = transactionRevenue;
        return this;
    }

    public TransactionHitBuilder SetTax(double transactionTax)
    {
        tax = transactionTax;
        return this;
    }

    public TransactionHitBuilder SetShipping(double transactionShipping)
    {
        shipping = transactionShipping;
        return this;
    }

    public TransactionHitBuilder SetCurrencyCode(string code)
    {
        currencyCode = code;
        return this;
    }

    protected override string Values()
    {
        return string.Format(System.Globalization.CultureInfo.InvariantCulture, "id={0} affiliation={1} revenue={2:0.######} tax={3:0.######} shipping={4:0.######} currency={5}",
            transactionID, affiliation, revenue, tax, shipping, currencyCode);
    }
}

public class ExceptionHitBuilder : HitBuilder<ExceptionHitBuilder>
{
    public string description = string.Empty;
    public bool fatal;

    public ExceptionHitBuilder SetExceptionDescription(string exceptionDescription)
    {
        description = exceptionDescription;
        return this;
    }

    public ExceptionHitBuilder SetFatal(bool isFatal)
    {
        fatal = isFatal;
        return this;
    }

    protected override string Values()
    {
        return string.Format("description={0} fatal={1}", description, fatal);
    }
}
