#!/bin/bash
cd "$(dirname "$0")"
export PORT=8181
P=http://127.0.0.1:$PORT/Trading/OptionValueCalculator.aspx
./run.sh & trap "kill $!" EXIT
for i in {1..180}; do curl -sf $P >/dev/null && break; sleep 1; done
pass=0 fail=0
check() { if grep -q -- "$2" <<<"$page"; then ((pass++)); else ((fail++)); echo "FAIL: $1"; fi; }
field() { grep -o "$1\" value=\"[^\"]*" <<<"$page" | cut -d'"' -f3; }
open() { page=$(curl -s $P); }
post() { page=$(curl -s $P --data-urlencode __VIEWSTATE=$(field __VIEWSTATE) --data-urlencode __EVENTVALIDATION=$(field __EVENTVALIDATION) "$@"); }
calc() { post -d "btnCalculate=1&txtSpotPrice=$1&txtStrikePrice=100&txtDaysUntilExpiration=365&txtInterestRate=5&txtVolatility=20&type=rdbPut&style=$2"; }
open
check "Open: Call" 'Call" type="radio" name="type" checked'
page=$(curl -si ${P%/Trading*}/CSS/Grid.css)
check "Open: Grid.css" 'Content-Type: text/css'
open
calc 100 rdbEuropean
check "European: call" 'divTheoCall">10\.4[45]'
check "European: put" 'divTheoPut">5\.57'
check "European: gamma" 'divGammaCall">0\.0188'
check "European: market value" 'MarketValue" type="text" value="5\.57'
check "European: dividend" 'DividendYield" type="text" value="0"'
calc 100 rdbAmerican
check "American: put" 'divTheoPut">6\.0[89]'
rm -rf src/App_Data
open
calc "" rdbAmerican
check "Mistake: no results" 'divTheoPut"></div>'
page=$(cat src/App_Data/ErrorLog.txt)
check "Mistake: logged" btnCalculate_Click
open
post -d 'btnClear=1&txtSpotPrice=100'
check "Clear: desktop" 'txtSpotPrice" type="text" />'
post -A "Android; Mobile" -d btnClear=1
check "Clear: phone" 'action="OptionValueCalculator.aspx"'
post -A iPad -d btnClear=1
check "Clear: tablet" 'action="/Tablet/OptionCalculatorTablet.aspx"'
echo "$pass passed, $fail failed"
[ $fail = 0 ]
