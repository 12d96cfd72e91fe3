-- Stand-in for SQL Server (TDS server forwarding to PostgreSQL): PostgreSQL helpers for the T-SQL
-- dialect the stand-in passes through (loaded by stubs/start-db.sh before db/*.sql, schema public).
set search_path = public;

-- getdate(): local time without zone, like SQL Server's datetime
create or replace function getdate() returns timestamp language sql stable as 'select localtimestamp';
create or replace function getutcdate() returns timestamp language sql stable as $$select (now() at time zone 'utc')$$;

-- string + string (NULL when either side is NULL, as CONCAT_NULL_YIELDS_NULL)
create or replace function tsql_concat(text, text) returns text language sql immutable as 'select $1 || $2';
create operator + (leftarg = text, rightarg = text, function = tsql_concat);

-- bit columns compared with 1 / 0; integers assigned to bit columns (update t set flag = 1)
create or replace function tsql_booleq(boolean, integer) returns boolean language sql immutable as 'select $1 = ($2 <> 0)';
create or replace function tsql_booleq(integer, boolean) returns boolean language sql immutable as 'select ($1 <> 0) = $2';
create or replace function tsql_boolne(boolean, integer) returns boolean language sql immutable as 'select $1 <> ($2 <> 0)';
create or replace function tsql_boolne(integer, boolean) returns boolean language sql immutable as 'select ($1 <> 0) <> $2';
create operator = (leftarg = boolean, rightarg = integer, function = tsql_booleq, negator = <>);
create operator = (leftarg = integer, rightarg = boolean, function = tsql_booleq, negator = <>);
create operator <> (leftarg = boolean, rightarg = integer, function = tsql_boolne, negator = =);
create operator <> (leftarg = integer, rightarg = boolean, function = tsql_boolne, negator = =);
update pg_cast set castcontext = 'a' where castsource = 'integer'::regtype and casttarget = 'boolean'::regtype;

-- date + / - days (getdate() - 30)
create or replace function tsql_dateadd_days(timestamp, integer) returns timestamp language sql immutable as $$select $1 + make_interval(days => $2)$$;
create or replace function tsql_datesub_days(timestamp, integer) returns timestamp language sql immutable as $$select $1 - make_interval(days => $2)$$;
create operator + (leftarg = timestamp, rightarg = integer, function = tsql_dateadd_days);
create operator - (leftarg = timestamp, rightarg = integer, function = tsql_datesub_days);

-- convert(varchar, x [, style]) / cast(x as varchar): SQL Server's text form of each type
create or replace function tsql_str(x text, style int default 0) returns text language sql immutable as 'select x';
create or replace function tsql_str(x boolean, style int default 0) returns text language sql immutable as $$select case when x then '1' else '0' end$$;
create or replace function tsql_str(x integer, style int default 0) returns text language sql immutable as 'select x::text';
create or replace function tsql_str(x bigint, style int default 0) returns text language sql immutable as 'select x::text';
create or replace function tsql_str(x numeric, style int default 0) returns text language sql immutable as 'select x::text';
create or replace function tsql_str(x double precision, style int default 0) returns text language sql immutable as 'select x::text';
create or replace function tsql_str(x timestamp, style int default 0) returns text language sql immutable as $$
  select case style
    when 103 then to_char(x, 'DD/MM/YYYY') when 3 then to_char(x, 'DD/MM/YY')
    when 105 then to_char(x, 'DD-MM-YYYY') when 5 then to_char(x, 'DD-MM-YY')
    when 104 then to_char(x, 'DD.MM.YYYY') when 101 then to_char(x, 'MM/DD/YYYY')
    when 112 then to_char(x, 'YYYYMMDD') when 108 then to_char(x, 'HH24:MI:SS')
    when 120 then to_char(x, 'YYYY-MM-DD HH24:MI:SS') when 121 then to_char(x, 'YYYY-MM-DD HH24:MI:SS.MS')
    when 23 then to_char(x, 'YYYY-MM-DD') when 126 then to_char(x, 'YYYY-MM-DD"T"HH24:MI:SS.MS')
    else to_char(x, 'Mon DD YYYY HH12:MIAM') end $$;
create or replace function tsql_str(x date, style int default 0) returns text language sql immutable as 'select tsql_str(x::timestamp, style)';

-- convert(datetime, 'dd-mm-yyyy') including str()-padded pieces ('01-         3-      2020')
create or replace function tsql_datetime(x text) returns timestamp language sql stable as $$
  select nullif(trim(regexp_replace(regexp_replace(x, '\s*([-/.])\s*', '\1', 'g'), '\s+', ' ', 'g')), '')::timestamp $$;
create or replace function tsql_datetime(x timestamp) returns timestamp language sql immutable as 'select x';
create or replace function tsql_datetime(x date) returns timestamp language sql immutable as 'select x::timestamp';

-- str(x [, length [, decimals]]): right-aligned number
create or replace function str(x double precision, width int default 10, decimals int default 0) returns text language sql immutable as $$
  select case when length(round(x::numeric, decimals)::text) > width then repeat('*', width) else lpad(round(x::numeric, decimals)::text, width) end $$;

-- len(): length without trailing spaces; other T-SQL string functions
create or replace function len(x text) returns integer language sql immutable as $$select length(rtrim(x, ' '))$$;
create or replace function charindex(needle text, haystack text) returns integer language sql immutable as 'select strpos(haystack, needle)';
create or replace function replicate(x text, n integer) returns text language sql immutable as 'select repeat(x, n)';
create or replace function space(n integer) returns text language sql immutable as $$select repeat(' ', n)$$;

-- datepart / datename / dateadd / datediff with the part as text (the stand-in quotes it)
create or replace function tsql_part(p text) returns text language sql immutable as $$
  select case lower(p) when 'yy' then 'year' when 'yyyy' then 'year' when 'qq' then 'quarter' when 'q' then 'quarter'
    when 'mm' then 'month' when 'm' then 'month' when 'dd' then 'day' when 'd' then 'day' when 'dy' then 'doy'
    when 'dayofyear' then 'doy' when 'wk' then 'week' when 'ww' then 'week' when 'dw' then 'dow' when 'weekday' then 'dow'
    when 'hh' then 'hour' when 'mi' then 'minute' when 'n' then 'minute' when 'ss' then 'second' when 's' then 'second'
    when 'ms' then 'milliseconds' else lower(p) end $$;
create or replace function datepart(p text, x timestamp) returns integer language sql immutable as $$
  select case when tsql_part(p) = 'dow' then extract(dow from x)::int + 1 else date_part(tsql_part(p), x)::int end $$;
create or replace function datepart(p text, x text) returns integer language sql stable as 'select datepart(p, tsql_datetime(x))';
create or replace function datepart(p text, x date) returns integer language sql immutable as 'select datepart(p, x::timestamp)';
create or replace function datename(p text, x timestamp) returns text language sql immutable as $$
  select case tsql_part(p) when 'month' then to_char(x, 'TMMonth') when 'dow' then to_char(x, 'TMDay') else datepart(p, x)::text end $$;
create or replace function dateadd(p text, n integer, x timestamp) returns timestamp language sql immutable as $$
  select case tsql_part(p) when 'quarter' then x + make_interval(months => 3 * n) when 'week' then x + make_interval(weeks => n)
    else x + (n || ' ' || tsql_part(p))::interval end $$;
create or replace function dateadd(p text, n integer, x text) returns timestamp language sql stable as 'select dateadd(p, n, tsql_datetime(x))';
create or replace function datediff(p text, a timestamp, b timestamp) returns integer language sql immutable as $$
  select case tsql_part(p)
    when 'year' then extract(year from b)::int - extract(year from a)::int
    when 'quarter' then (extract(year from b)::int * 4 + extract(quarter from b)::int) - (extract(year from a)::int * 4 + extract(quarter from a)::int)
    when 'month' then (extract(year from b)::int * 12 + extract(month from b)::int) - (extract(year from a)::int * 12 + extract(month from a)::int)
    when 'day' then b::date - a::date
    when 'week' then (b::date - a::date) / 7
    when 'hour' then (extract(epoch from date_trunc('hour', b) - date_trunc('hour', a)) / 3600)::int
    when 'minute' then (extract(epoch from date_trunc('minute', b) - date_trunc('minute', a)) / 60)::int
    else extract(epoch from b - a)::int end $$;
create or replace function datediff(p text, a text, b timestamp) returns integer language sql stable as 'select datediff(p, tsql_datetime(a), b)';
create or replace function datediff(p text, a timestamp, b text) returns integer language sql stable as 'select datediff(p, a, tsql_datetime(b))';
create or replace function year(x timestamp) returns integer language sql immutable as 'select extract(year from x)::int';
create or replace function month(x timestamp) returns integer language sql immutable as 'select extract(month from x)::int';
create or replace function day(x timestamp) returns integer language sql immutable as 'select extract(day from x)::int';

-- LIKE (the stand-in sends ILIKE: case-insensitive as SQL Server's CI collation) on numbers, dates and bits
create or replace function tsql_text(x numeric) returns text language sql immutable as 'select x::text';
create or replace function tsql_text(x bigint) returns text language sql immutable as 'select x::text';
create or replace function tsql_text(x integer) returns text language sql immutable as 'select x::text';
create or replace function tsql_text(x smallint) returns text language sql immutable as 'select x::text';
create or replace function tsql_text(x double precision) returns text language sql immutable as 'select x::text';
create or replace function tsql_text(x boolean) returns text language sql immutable as $$select case when x then '1' else '0' end$$;
create or replace function tsql_text(x timestamp) returns text language sql immutable as $$
  select case when x = date_trunc('day', x) then to_char(x, 'DD-MM-YYYY') else to_char(x, 'DD-MM-YYYY HH24:MI:SS') end $$;
create or replace function tsql_text(x date) returns text language sql immutable as $$select to_char(x, 'DD-MM-YYYY')$$;
create or replace function tsql_text(x bytea) returns text language sql immutable as $$select encode(x, 'escape')$$;
do $$
declare t text;
begin
  foreach t in array array['numeric','bigint','integer','smallint','double precision','boolean','timestamp','date','bytea'] loop
    execute format('create or replace function tsql_like(a %s, p text) returns boolean language sql immutable as %L', t, 'select tsql_text(a) like p');
    execute format('create or replace function tsql_ilike(a %s, p text) returns boolean language sql immutable as %L', t, 'select tsql_text(a) ilike p');
    execute format('create or replace function tsql_notlike(a %s, p text) returns boolean language sql immutable as %L', t, 'select tsql_text(a) not like p');
    execute format('create or replace function tsql_notilike(a %s, p text) returns boolean language sql immutable as %L', t, 'select tsql_text(a) not ilike p');
    execute format('create operator ~~ (leftarg = %s, rightarg = text, function = tsql_like)', t);
    execute format('create operator ~~* (leftarg = %s, rightarg = text, function = tsql_ilike)', t);
    execute format('create operator !~~ (leftarg = %s, rightarg = text, function = tsql_notlike)', t);
    execute format('create operator !~~* (leftarg = %s, rightarg = text, function = tsql_notilike)', t);
  end loop;
end $$;
