/*
 * Prices an option on a 1000-step binomial tree whose up move is exp(sigma·√dt) and whose down
 * move is its inverse, once for the call and once for the put. Delta, gamma and theta come from
 * the tree's first levels. Vega and rho come from re-running the tree with volatility or rate
 * raised by one point. The wrapper joins the thirteen four-decimal strings with '|'.
 */
using System;

namespace FT.TradingBL.BusinessObject
{
    public class OptionCalc
    {
        public string[] CalculateOptionPrice(double spot, double strike, double rate, double days, double volatility, double dividend,
            int callOrPut, int amerOrEuro)
        {
            // sign is +1 for the call and -1 for the put. Rate, dividend and volatility arrive as
            // percentages, hence the divisions by 100.
            Func<double, double, int, double[]> tree = (interest, sigma, sign) =>
            {
                const int steps = 1000;
                double dt = days / 365 / steps, up = Math.Exp(sigma / 100 * Math.Sqrt(dt)), down = 1 / up;
                double discount = Math.Exp(-interest / 100 * dt), p = (Math.Exp((interest - dividend) / 100 * dt) - down) / (up - down);
                double[] value = new double[steps + 1];
                double[][] early = new double[3][];
                for (int i = steps; i >= 0; i--)
                {
                    for (int j = 0; j <= i; j++)
                    {
                        double exercise = sign * (spot * Math.Pow(up, 2 * j - i) - strike);
                        // At expiry (i == steps) the node holds the payoff, floored at zero.
                        // Earlier nodes hold the discounted expectation, and immediate exercise is
                        // weighed against it only when amerOrEuro is 0.
                        value[j] = Math.Max(i == steps ? 0 : discount * (p * value[j + 1] + (1 - p) * value[j]), i == steps || amerOrEuro == 0 ? exercise : 0);
                    }
                    // Copies of levels 0 to 2 are kept for the greeks. Level 2 nodes sit at
                    // spot·down², spot and spot·up².
                    if (i < 3)
                        early[i] = (double[])value.Clone();
                }
                double high = spot * up * up, low = spot * down * down;
                double gamma = ((early[2][2] - early[2][1]) / (high - spot) - (early[2][1] - early[2][0]) / (spot - low)) / ((high - low) / 2);
                // Returns price, delta, gamma and theta per day. Theta compares the middle level-2
                // node, which is at the same spot but 2·dt later, with today's price.
                return new double[] { value[0], (early[1][1] - early[1][0]) / (spot * (up - down)), gamma, (early[2][1] - value[0]) / (2 * dt * 365) };
            };
            // Slots are call/put pairs: 0–1 price, 2–3 delta, 4–5 gamma, 6–7 theta, 8–9 vega,
            // 10–11 rho. Slot 12 repeats the price chosen by callOrPut, so 1 copies the put price.
            double[] result = new double[13];
            for (int put = 0; put < 2; put++)
            {
                int sign = 1 - 2 * put;
                double[] option = tree(rate, volatility, sign);
                for (int i = 0; i < 4; i++)
                    result[2 * i + put] = option[i];
                result[8 + put] = tree(rate, volatility + 1, sign)[0] - option[0];
                result[10 + put] = tree(rate + 1, volatility, sign)[0] - option[0];
            }
            result[12] = result[callOrPut];
            return Array.ConvertAll(result, value => value.ToString("#0.0000"));
        }
    }
}

namespace OPTIONCALCLib
{
    public class OptionCalculator
    {
        public string CalculateOptionPrice(double spot, double strike, double rate, double days, double volatility, double dividend,
            double marketValue, int callOrPut, int amerOrEuro)
        {
            return string.Join("|", new FT.TradingBL.BusinessObject.OptionCalc().CalculateOptionPrice(spot, strike, rate, days, volatility,
                dividend, callOrPut, amerOrEuro));
        }
    }
}
