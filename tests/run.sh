#!/usr/bin/env bash
# Builds the site, serves a copy of it with a fresh database on its own ports, checks the jobs over HTTP,
# stops what it started and prints 'N passed, N failed'.
set -u
root=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$root/src/melveRex.csproj" -v q -nologo || exit 1
work=$(mktemp -d)
cp -r "$root/src" "$work/site"
rm -rf "$work/site/App_Data/Database1.db" "$work/site/files" "$work/site/obj"
port=18080
bash "$root/serve.sh" "$work/site" $port > "$work/serve.log" 2>&1 &
server=$!
trap 'kill $server; wait $server; rm -rf "$work"' EXIT
site=http://127.0.0.1:$port
db="$work/site/App_Data/Database1.db"
for i in $(seq 120); do [ "$(curl -s -o /dev/null -w '%{http_code}' $site/)" = 200 ] && break; sleep 1; done

passed=0 failed=0
check() { # a name, then the commands that must succeed
    if eval "$2"; then passed=$((passed + 1)); echo "ok: $1"; else failed=$((failed + 1)); echo "FAILED: $1"; fi
}
# page JAR PATH [curl args]: the page's body, as the user whose cookies are in JAR sees it
page() { local jar="$work/$1" path=$2; shift 2; curl -s -b "$jar" -c "$jar" "$@" "$site$path"; }
# goes JAR PATH [curl args]: where the answer redirects to
goes() { local jar="$work/$1" path=$2; shift 2; curl -s -o /dev/null -w '%{redirect_url}' -b "$jar" -c "$jar" "$@" "$site$path" | sed "s|^$site||"; }
has() { grep -q -- "$1"; }
login() { goes "$1" /login/login -d "n1=$2&p1=$3"; }
# book JAR FROM TO DATE QUANTITY CLASS NAME: the booking form through to the ticket; prints the ticket page, or where onBooking sent back
book() {
    local to; to=$(goes "$1" /booking/onBooking -d "sourceAirport=$2&destinstionAirport=$3&date=$4&isValid=$5&fclass=$6")
    [ "$to" = /booking/userInfo ] || { echo "$to"; return; }
    page "$1" /booking/userInfo > /dev/null
    page "$1" /booking/payment -d "n1=$7&e1=$7@example.com" | grep -o 'id="payment">[0-9]*' | sed 's/.*>/payment /'
    page "$1" /booking/ticket -X POST
}

# Job 1: home pages
check "home pages" 'curl -s $site/ | has "<h2>Flight booking" && curl -s $site/Home/About | has "<h2>About" && curl -s $site/Home/Contact | has "<h2>Contact"'

# Jobs 2, 3: sign up and the user name check
check "sign up leads to the login page" '[ "$(goes visitor /signUp/onSignUp -d "userId=ann&userPassword=pw1&name=Ann&sex=female&age=30&email=ann@example.com")" = /login/login ]'
check "signed-up user saved as a user" 'sqlite3 "$db" "select userId, category from User" | has "^ann|user$"'
check "user name check: taken is true, free is false" '[ "$(page visitor "/signUp/CheckUserName?UserName=ann")$(page visitor "/signUp/CheckUserName?UserName=nobody")" = truefalse ]'

# Job 4: log in
check "wrong password gives the form again" 'page visitor /login/login -d "n1=ann&p1=bad" | has "name=\"p1\""'
check "empty fields give the form again" 'page visitor /login/login | has "name=\"n1\""'
check "user log-in reaches the profile" '[ "$(login ann ann pw1) $(goes ann /login/user)" = "/login/user /UserProfile/viewProfile" ]'
check "admin log-in reaches the admin page" '[ "$(login admin admin admin)" = /login/index2 ] && page admin /login/index2 | has /User/ViewUser'

# Guards, and job 5: sign out
check "visitor and user are sent from admin pages to login" '[ "$(goes visitor /User/ViewUser)$(goes ann /schedule/viewShedule)$(goes visitor "/User/searchById?UserName=admin")" = /login/login/login/login/login/login ]'
check "admin is sent from user pages to login" '[ "$(goes admin /UserProfile/viewProfile)" = /login/login ]'
login out admin admin > /dev/null
check "after sign out an admin page redirects to login" '[ "$(goes out /signOut/Index)$(goes out /reservation/ViewReservation)" = /login/login/login/login ]'

# Jobs 6-9: users
goes admin /User/onAdd -d "userId=carl&userPassword=pw2&name=Carl&sex=male&age=40&email=carl@example.com" > /dev/null
check "added user listed with category user" 'page admin /User/ViewUser | has "<td>carl</td><td>user</td><td>Carl</td>"'
check "search by user id" 'page admin "/User/searchById?UserName=carl" | has "^\[{\"Id\":[0-9]*,\"userId\":\"carl\","'
carl=$(sqlite3 "$db" "select Id from User where userId = 'carl'")
check "edit form holds the user" 'page admin /User/onEdit/$carl | has "value=\"carl\""'
check "edited user shown on EditUser" '[ "$(goes admin /User/update -d "Id=$carl&userId=carl2&userPassword=pw3&name=Carl Two&email=c2@example.com")" = /User/EditUser ] && page admin /User/EditUser | has "<td>carl2</td><td>pw3</td><td>Carl Two</td><td>c2@example.com</td>"'
goes admin /User/onDelete/$carl > /dev/null
check "deleted user gone from the list" 'page admin /User/DeleteUser | has "<td>ann</td>" && ! page admin /User/DeleteUser | has carl2'

# Job 10: schedules
goes admin /schedule/onAdd -d "sourceAirport=CMB&destinstionAirport=DXB&flightNo=3&date=2027-01-10&time=09:00&economyClassFare=100&firstClassFare=400" > /dev/null
goes admin /schedule/onAdd -d "sourceAirport=CMB&destinstionAirport=LHR&flightNo=1&date=2027-01-11&time=10:00&economyClassFare=300&firstClassFare=900" > /dev/null
check "added schedules listed" 'page admin /schedule/viewShedule | has "<td>CMB</td><td>DXB</td><td>3</td><td>2027-01-10</td>" && page admin /schedule/viewShedule | has "<td>LHR</td>"'
goes admin /schedule/onDelete/2 > /dev/null
check "deleted schedule marked invalid and gone" '[ "$(sqlite3 "$db" "select isValid from schedule where Id = 2")" = 0 ] && page admin /schedule/deleteShedule | has DXB && ! page admin /schedule/viewShedule | has LHR && ! page admin /schedule/deleteShedule | has LHR'

# Job 15: booking, and its rule (flight 3 has 5 first class seats)
check "booking pays fare times quantity and shows the ticket" 'book visitor CMB DXB 2027-01-10 2 first zoe | tr "\n" " " | has "payment 800 .*<td>CMB</td>.*<td>DXB</td>.*<td>2027-01-10</td>"'
check "admin lists the reservation with its payment" 'page admin /reservation/ViewReservation | has "<td>2</td><td>first</td><td>zoe</td><td>zoe@example.com</td><td>800</td>"'
check "no schedule on that route and date sends the form back" '[ "$(book visitor CMB DXB 2027-01-12 1 economy zoe)$(book visitor CMB LHR 2027-01-11 1 economy zoe)" = /booking/Booking/booking/Booking ]'
check "too few seats in the class sends the form back; the other class still books" '[ "$(book visitor CMB DXB 2027-01-10 4 first zoe)" = /booking/Booking ] && book visitor CMB DXB 2027-01-10 4 economy zoe | has "payment 400"'

# Job 11: reservations
goes admin /reservation/onCancelRes/1 > /dev/null
check "cancelled reservation marked invalid and gone" '[ "$(sqlite3 "$db" "select isValid from ticketReserv where Id = 1")" = 0 ] && page admin /reservation/CancelReservation | has "<td>400</td>" && ! page admin /reservation/CancelReservation | has "<td>800</td>"'
check "a cancelled reservation's seats can be booked again" 'book visitor CMB DXB 2027-01-10 5 first zoe | has "payment 2000"'

# Jobs 12-14: profile, edit profile with picture, history
check "profile shows the user" 'page ann /UserProfile/viewProfile | has "<td>ann@example.com</td>"'
printf picture > "$work/me.png"
ann=$(sqlite3 "$db" "select Id from User where userId = 'ann'")
goes ann /UserProfile/update -F Id=$ann -F name=Anna -F userPassword=pw9 -F email=anna@example.com -F "picture=@$work/me.png" > /dev/null
picture() { page $1 /UserProfile/viewProfile | grep -o 'src="/files/[^"]*' | tail -1 | sed 's|src="|'"$work/site"'|'; }
check "edited profile and its picture saved and shown" 'cmp -s "$work/me.png" "$(picture ann)" && page ann /UserProfile/EditProfie | has "value=\"Anna\"" && [ "$(login again ann pw9)" = /login/user ]'
goes bob /signUp/onSignUp -d "userId=bob&userPassword=pw4&name=Bob&email=bob@example.com" > /dev/null && login bob bob pw4 > /dev/null
mkdir "$work/bobs" && printf other > "$work/bobs/me.png"
goes bob /UserProfile/update -F Id=$(sqlite3 "$db" "select Id from User where userId = 'bob'") -F name=Bob -F userPassword=pw4 -F email=bob@example.com -F "picture=@$work/bobs/me.png" > /dev/null
check "another user's picture of the same name keeps both" 'cmp -s "$work/me.png" "$(picture ann)" && cmp -s "$work/bobs/me.png" "$(picture bob)"'
check "profile saved without a new picture keeps the picture" '[ "$(goes ann /UserProfile/update -F Id=$ann -F name=Anne -F userPassword=pw9 -F email=anna@example.com -F "picture=@/dev/null;filename=")" = /UserProfile/EditProfie ] && page ann /UserProfile/viewProfile | has "<td>Anne</td>" && cmp -s "$work/me.png" "$(picture ann)"'
book ann CMB DXB 2027-01-10 1 economy ann > /dev/null
check "booked ticket in the user's history" 'page ann /UserProfile/viewHistory | has "<td>CMB</td><td>DXB</td><td>2027-01-10</td><td>09:00</td><td>economy</td><td>1</td><td>100</td>"'

echo "$passed passed, $failed failed"
[ $failed = 0 ]
