-- What T-SQL has and PostgreSQL lacks, in schema tsql (on every session's search_path): SQL Server's
-- functions under their own names, `+` between strings, bit compared with 1/0, datetime plus days,
-- case-insensitive text (citext) and the procedures table. Applied at each start; safe to run again.
CREATE SCHEMA IF NOT EXISTS tsql;
CREATE EXTENSION IF NOT EXISTS citext SCHEMA tsql;
CREATE TABLE IF NOT EXISTS tsql.procedimientos (esquema text, nombre text, parametros text, cuerpo text, PRIMARY KEY (esquema, nombre));

-- bit is boolean: 1/0 go into it and compare with it as in SQL Server.
UPDATE pg_cast SET castcontext = 'a' WHERE castsource = 'integer'::regtype AND casttarget = 'boolean'::regtype;
CREATE OR REPLACE FUNCTION tsql.bit_igual(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1 = ($2 <> 0)';
CREATE OR REPLACE FUNCTION tsql.bit_igual(integer, boolean) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $2 = ($1 <> 0)';
CREATE OR REPLACE FUNCTION tsql.bit_distinto(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1 <> ($2 <> 0)';
CREATE OR REPLACE FUNCTION tsql.bit_distinto(integer, boolean) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $2 <> ($1 <> 0)';
CREATE OR REPLACE FUNCTION tsql.mas_dias(timestamp, numeric) RETURNS timestamp LANGUAGE sql IMMUTABLE AS 'SELECT $1 + $2 * interval ''1 day''';
CREATE OR REPLACE FUNCTION tsql.menos_dias(timestamp, numeric) RETURNS timestamp LANGUAGE sql IMMUTABLE AS 'SELECT $1 - $2 * interval ''1 day''';
-- A text column compared with a number is converted to a number, as in SQL Server ('' is 0).
CREATE OR REPLACE FUNCTION tsql.texto_igual(tsql.citext, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT coalesce(nullif(btrim($1::text), ''''), ''0'')::numeric = $2';
CREATE OR REPLACE FUNCTION tsql.texto_igual(integer, tsql.citext) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT tsql.texto_igual($2, $1)';
CREATE OR REPLACE FUNCTION tsql.texto_distinto(tsql.citext, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT NOT tsql.texto_igual($1, $2)';
CREATE OR REPLACE FUNCTION tsql.texto_distinto(integer, tsql.citext) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT NOT tsql.texto_igual($2, $1)';
DO $$ BEGIN
  CREATE OPERATOR tsql.+ (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat);
  CREATE OPERATOR tsql.= (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = tsql.bit_igual);
  CREATE OPERATOR tsql.= (LEFTARG = integer, RIGHTARG = boolean, FUNCTION = tsql.bit_igual);
  CREATE OPERATOR tsql.<> (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = tsql.bit_distinto);
  CREATE OPERATOR tsql.<> (LEFTARG = integer, RIGHTARG = boolean, FUNCTION = tsql.bit_distinto);
  CREATE OPERATOR tsql.= (LEFTARG = tsql.citext, RIGHTARG = integer, FUNCTION = tsql.texto_igual);
  CREATE OPERATOR tsql.= (LEFTARG = integer, RIGHTARG = tsql.citext, FUNCTION = tsql.texto_igual);
  CREATE OPERATOR tsql.<> (LEFTARG = tsql.citext, RIGHTARG = integer, FUNCTION = tsql.texto_distinto);
  CREATE OPERATOR tsql.<> (LEFTARG = integer, RIGHTARG = tsql.citext, FUNCTION = tsql.texto_distinto);
  CREATE OPERATOR tsql.+ (LEFTARG = timestamp, RIGHTARG = numeric, FUNCTION = tsql.mas_dias);
  CREATE OPERATOR tsql.- (LEFTARG = timestamp, RIGHTARG = numeric, FUNCTION = tsql.menos_dias);
EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL;
END $$;
-- Text (citext) compares, sorts, groups, joins and keys without its trailing blanks, as SQL Server pads the shorter string
-- ('MID9' = 'MID9   '): citext's own functions, which its operators and index classes call, replaced. In PL/pgSQL,
-- which the planner does not inline, so that a comparison stays an operator that an index serves.
CREATE OR REPLACE FUNCTION tsql.citext_eq(tsql.citext, tsql.citext) RETURNS boolean LANGUAGE plpgsql IMMUTABLE STRICT PARALLEL SAFE AS 'BEGIN RETURN lower(rtrim($1::text)) = lower(rtrim($2::text)); END';
CREATE OR REPLACE FUNCTION tsql.citext_ne(tsql.citext, tsql.citext) RETURNS boolean LANGUAGE plpgsql IMMUTABLE STRICT PARALLEL SAFE AS 'BEGIN RETURN lower(rtrim($1::text)) <> lower(rtrim($2::text)); END';
CREATE OR REPLACE FUNCTION tsql.citext_lt(tsql.citext, tsql.citext) RETURNS boolean LANGUAGE plpgsql IMMUTABLE STRICT PARALLEL SAFE AS 'BEGIN RETURN lower(rtrim($1::text)) < lower(rtrim($2::text)); END';
CREATE OR REPLACE FUNCTION tsql.citext_le(tsql.citext, tsql.citext) RETURNS boolean LANGUAGE plpgsql IMMUTABLE STRICT PARALLEL SAFE AS 'BEGIN RETURN lower(rtrim($1::text)) <= lower(rtrim($2::text)); END';
CREATE OR REPLACE FUNCTION tsql.citext_gt(tsql.citext, tsql.citext) RETURNS boolean LANGUAGE plpgsql IMMUTABLE STRICT PARALLEL SAFE AS 'BEGIN RETURN lower(rtrim($1::text)) > lower(rtrim($2::text)); END';
CREATE OR REPLACE FUNCTION tsql.citext_ge(tsql.citext, tsql.citext) RETURNS boolean LANGUAGE plpgsql IMMUTABLE STRICT PARALLEL SAFE AS 'BEGIN RETURN lower(rtrim($1::text)) >= lower(rtrim($2::text)); END';
CREATE OR REPLACE FUNCTION tsql.citext_cmp(tsql.citext, tsql.citext) RETURNS integer LANGUAGE plpgsql IMMUTABLE STRICT PARALLEL SAFE AS 'BEGIN RETURN bttextcmp(lower(rtrim($1::text)), lower(rtrim($2::text))); END';
CREATE OR REPLACE FUNCTION tsql.citext_hash(tsql.citext) RETURNS integer LANGUAGE plpgsql IMMUTABLE STRICT PARALLEL SAFE AS 'BEGIN RETURN hashtext(lower(rtrim($1::text))); END';
CREATE OR REPLACE FUNCTION tsql.citext_hash_extended(tsql.citext, bigint) RETURNS bigint LANGUAGE plpgsql IMMUTABLE STRICT PARALLEL SAFE AS 'BEGIN RETURN hashtextextended(lower(rtrim($1::text)), $2); END';

CREATE OR REPLACE FUNCTION tsql.getdate() RETURNS timestamp LANGUAGE sql STABLE AS 'SELECT statement_timestamp()::timestamp(3)';
CREATE OR REPLACE FUNCTION tsql.sysdatetime() RETURNS timestamp LANGUAGE sql STABLE AS 'SELECT statement_timestamp()::timestamp';
CREATE OR REPLACE FUNCTION tsql.isnull(anycompatible, anycompatible) RETURNS anycompatible LANGUAGE sql IMMUTABLE AS 'SELECT coalesce($1, $2)';
-- ISNULL of a text column with a number: text, as in SQL Server (with a string, the string's overload takes it).
CREATE OR REPLACE FUNCTION tsql.isnull(tsql.citext, integer) RETURNS tsql.citext LANGUAGE sql IMMUTABLE AS 'SELECT coalesce($1, $2::text)';
CREATE OR REPLACE FUNCTION tsql.isnull(tsql.citext, text) RETURNS tsql.citext LANGUAGE sql IMMUTABLE AS 'SELECT coalesce($1, $2)';
CREATE OR REPLACE FUNCTION tsql.isnull(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT coalesce($1, $2 <> 0)';
CREATE OR REPLACE FUNCTION tsql.len(text) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT length(rtrim($1))';
CREATE OR REPLACE FUNCTION tsql.len(numeric) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT length($1::text)';
-- LTRIM/RTRIM keep a column's case-insensitive text, as SQL Server keeps its collation (ORDER BY rtrim(ltrim(nombre))
-- then sorts as the column does: '[TODOS]' before the names).
CREATE OR REPLACE FUNCTION tsql.ltrim(tsql.citext) RETURNS tsql.citext LANGUAGE sql IMMUTABLE AS 'SELECT pg_catalog.ltrim($1::text)::tsql.citext';
CREATE OR REPLACE FUNCTION tsql.rtrim(tsql.citext) RETURNS tsql.citext LANGUAGE sql IMMUTABLE AS 'SELECT pg_catalog.rtrim($1::text)::tsql.citext';
CREATE OR REPLACE FUNCTION tsql.datalength(text) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT octet_length($1)';
CREATE OR REPLACE FUNCTION tsql.charindex(text, text, integer DEFAULT 1) RETURNS integer LANGUAGE sql IMMUTABLE
  AS 'SELECT CASE WHEN strpos(lower(substr($2, greatest($3, 1))), lower($1)) = 0 THEN 0 ELSE strpos(lower(substr($2, greatest($3, 1))), lower($1)) + greatest($3, 1) - 1 END';
CREATE OR REPLACE FUNCTION tsql.replicate(text, integer) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT repeat($1, $2)';
CREATE OR REPLACE FUNCTION tsql.space(integer) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT repeat('' '', $1)';
CREATE OR REPLACE FUNCTION tsql.stuff(text, integer, integer, text) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT overlay($1 placing $4 from $2 for $3)';
CREATE OR REPLACE FUNCTION tsql.isnumeric(text) RETURNS integer LANGUAGE sql IMMUTABLE
  AS 'SELECT CASE WHEN $1 ~ ''^\s*[-+]?(\d+\.?\d*|\.\d+)([eE][-+]?\d+)?\s*$'' THEN 1 ELSE 0 END';
CREATE OR REPLACE FUNCTION tsql.newid() RETURNS uuid LANGUAGE sql VOLATILE AS 'SELECT gen_random_uuid()';
CREATE OR REPLACE FUNCTION tsql.round(double precision, integer) RETURNS double precision LANGUAGE sql IMMUTABLE AS 'SELECT round($1::numeric, $2)::double precision';
CREATE OR REPLACE FUNCTION tsql.scope_identity() RETURNS numeric LANGUAGE plpgsql VOLATILE
  AS 'BEGIN RETURN lastval(); EXCEPTION WHEN object_not_in_prerequisite_state THEN RETURN NULL; END';

-- CAST/CONVERT to an integer type truncates, as in SQL Server.
CREATE OR REPLACE FUNCTION tsql.truncar(numeric) RETURNS numeric LANGUAGE sql IMMUTABLE AS 'SELECT trunc($1)';
CREATE OR REPLACE FUNCTION tsql.truncar(double precision) RETURNS numeric LANGUAGE sql IMMUTABLE AS 'SELECT trunc($1::numeric)';
CREATE OR REPLACE FUNCTION tsql.truncar(text) RETURNS numeric LANGUAGE sql IMMUTABLE AS 'SELECT trunc(btrim($1)::numeric)';
CREATE OR REPLACE FUNCTION tsql.truncar(boolean) RETURNS numeric LANGUAGE sql IMMUTABLE AS 'SELECT CASE WHEN $1 THEN 1 ELSE 0 END';

-- DATEADD, DATEDIFF, DATEPART, DATENAME, YEAR, MONTH, DAY: the part comes as text ('day', 'dd', ...); a date may
-- come as a datetime, as text, or as a number of days from 1900-01-01.
CREATE OR REPLACE FUNCTION tsql.parte(text) RETURNS text LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE lower($1) WHEN 'yy' THEN 'year' WHEN 'yyyy' THEN 'year' WHEN 'qq' THEN 'quarter' WHEN 'q' THEN 'quarter'
    WHEN 'mm' THEN 'month' WHEN 'm' THEN 'month' WHEN 'dy' THEN 'dayofyear' WHEN 'y' THEN 'dayofyear'
    WHEN 'dd' THEN 'day' WHEN 'd' THEN 'day' WHEN 'wk' THEN 'week' WHEN 'ww' THEN 'week' WHEN 'dw' THEN 'weekday'
    WHEN 'w' THEN 'weekday' WHEN 'hh' THEN 'hour' WHEN 'mi' THEN 'minute' WHEN 'n' THEN 'minute'
    WHEN 'ss' THEN 'second' WHEN 's' THEN 'second' WHEN 'ms' THEN 'millisecond' ELSE lower($1) END $$;
CREATE OR REPLACE FUNCTION tsql.a_fecha(v anyelement) RETURNS timestamp LANGUAGE plpgsql IMMUTABLE AS $$
BEGIN
  IF v IS NULL THEN RETURN NULL; END IF;
  IF pg_typeof(v) IN ('integer'::regtype, 'smallint'::regtype, 'bigint'::regtype, 'numeric'::regtype, 'double precision'::regtype, 'real'::regtype) THEN
    RETURN timestamp '1900-01-01' + v::text::numeric * interval '1 day';
  END IF;
  RETURN v::text::timestamp;
END $$;
CREATE OR REPLACE FUNCTION tsql.dateadd(text, numeric, anyelement) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$
  SELECT tsql.a_fecha($3) + CASE tsql.parte($1) WHEN 'year' THEN make_interval(years => trunc($2)::int)
    WHEN 'quarter' THEN make_interval(months => 3 * trunc($2)::int) WHEN 'month' THEN make_interval(months => trunc($2)::int)
    WHEN 'week' THEN make_interval(weeks => trunc($2)::int) WHEN 'hour' THEN make_interval(hours => trunc($2)::int)
    WHEN 'minute' THEN make_interval(mins => trunc($2)::int) WHEN 'second' THEN make_interval(secs => trunc($2))
    WHEN 'millisecond' THEN make_interval(secs => trunc($2) / 1000) ELSE make_interval(days => trunc($2)::int) END $$;
CREATE OR REPLACE FUNCTION tsql.diferencia(text, timestamp, timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE tsql.parte($1)
    WHEN 'year' THEN extract(year from $3) - extract(year from $2)
    WHEN 'quarter' THEN (extract(year from $3) - extract(year from $2)) * 4 + extract(quarter from $3) - extract(quarter from $2)
    WHEN 'month' THEN (extract(year from $3) - extract(year from $2)) * 12 + extract(month from $3) - extract(month from $2)
    WHEN 'week' THEN ($3::date - extract(dow from $3)::int - ($2::date - extract(dow from $2)::int)) / 7
    WHEN 'hour' THEN floor(extract(epoch from date_trunc('hour', $3) - date_trunc('hour', $2)) / 3600)
    WHEN 'minute' THEN floor(extract(epoch from date_trunc('minute', $3) - date_trunc('minute', $2)) / 60)
    WHEN 'second' THEN floor(extract(epoch from date_trunc('second', $3) - date_trunc('second', $2)))
    WHEN 'millisecond' THEN floor(extract(epoch from $3 - $2) * 1000)
    ELSE $3::date - $2::date END::integer $$;
CREATE OR REPLACE FUNCTION tsql.datediff(text, anyelement, anycompatible) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT tsql.diferencia($1, tsql.a_fecha($2), tsql.a_fecha($3))';
CREATE OR REPLACE FUNCTION tsql.datepart(text, anyelement) RETURNS integer LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE tsql.parte($1) WHEN 'weekday' THEN extract(dow from tsql.a_fecha($2)) + 1 WHEN 'dayofyear' THEN extract(doy from tsql.a_fecha($2))
    WHEN 'millisecond' THEN extract(milliseconds from tsql.a_fecha($2))::integer % 1000
    ELSE date_part(tsql.parte($1), tsql.a_fecha($2)) END::integer $$;
CREATE OR REPLACE FUNCTION tsql.datename(text, anyelement) RETURNS text LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE tsql.parte($1) WHEN 'month' THEN trim(to_char(tsql.a_fecha($2), 'Month')) WHEN 'weekday' THEN trim(to_char(tsql.a_fecha($2), 'Day'))
    ELSE tsql.datepart($1, $2)::text END $$;
CREATE OR REPLACE FUNCTION tsql.year(anyelement) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT extract(year from tsql.a_fecha($1))::integer';
CREATE OR REPLACE FUNCTION tsql.month(anyelement) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT extract(month from tsql.a_fecha($1))::integer';
CREATE OR REPLACE FUNCTION tsql.day(anyelement) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT extract(day from tsql.a_fecha($1))::integer';

-- CONVERT(char type, value, style) and CONVERT(datetime, text, style).
CREATE OR REPLACE FUNCTION tsql.convertir_texto(valor anyelement, estilo integer) RETURNS text LANGUAGE plpgsql IMMUTABLE AS $$
DECLARE f timestamp;
BEGIN
  IF valor IS NULL THEN RETURN NULL; END IF;
  IF pg_typeof(valor) NOT IN ('timestamp without time zone'::regtype, 'timestamp with time zone'::regtype, 'date'::regtype) THEN
    RETURN valor::text;
  END IF;
  f := valor::timestamp;
  RETURN CASE coalesce(estilo, 0)
    WHEN 1 THEN to_char(f, 'MM/DD/YY') WHEN 101 THEN to_char(f, 'MM/DD/YYYY')
    WHEN 2 THEN to_char(f, 'YY.MM.DD') WHEN 102 THEN to_char(f, 'YYYY.MM.DD')
    WHEN 3 THEN to_char(f, 'DD/MM/YY') WHEN 103 THEN to_char(f, 'DD/MM/YYYY')
    WHEN 4 THEN to_char(f, 'DD.MM.YY') WHEN 104 THEN to_char(f, 'DD.MM.YYYY')
    WHEN 5 THEN to_char(f, 'DD-MM-YY') WHEN 105 THEN to_char(f, 'DD-MM-YYYY')
    WHEN 106 THEN to_char(f, 'DD Mon YYYY') WHEN 110 THEN to_char(f, 'MM-DD-YYYY')
    WHEN 8 THEN to_char(f, 'HH24:MI:SS') WHEN 108 THEN to_char(f, 'HH24:MI:SS')
    WHEN 11 THEN to_char(f, 'YY/MM/DD') WHEN 111 THEN to_char(f, 'YYYY/MM/DD')
    WHEN 12 THEN to_char(f, 'YYMMDD') WHEN 112 THEN to_char(f, 'YYYYMMDD')
    WHEN 14 THEN to_char(f, 'HH24:MI:SS:MS') WHEN 114 THEN to_char(f, 'HH24:MI:SS:MS')
    WHEN 20 THEN to_char(f, 'YYYY-MM-DD HH24:MI:SS') WHEN 120 THEN to_char(f, 'YYYY-MM-DD HH24:MI:SS')
    WHEN 21 THEN to_char(f, 'YYYY-MM-DD HH24:MI:SS.MS') WHEN 121 THEN to_char(f, 'YYYY-MM-DD HH24:MI:SS.MS')
    WHEN 23 THEN to_char(f, 'YYYY-MM-DD') WHEN 126 THEN to_char(f, 'YYYY-MM-DD"T"HH24:MI:SS.MS')
    ELSE to_char(f, 'Mon') || ' ' || lpad(extract(day from f)::text, 2) || ' ' || to_char(f, 'YYYY FMHH12:MIAM') END;
END $$;
CREATE OR REPLACE FUNCTION tsql.convertir_fecha(valor text, estilo integer) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE WHEN coalesce(estilo, 0) IN (3, 103, 4, 104, 5, 105) THEN to_timestamp(valor, 'DD/MM/YYYY HH24:MI:SS.MS')::timestamp
    WHEN estilo IN (1, 101, 10, 110) THEN to_timestamp(valor, 'MM/DD/YYYY HH24:MI:SS.MS')::timestamp
    WHEN estilo IN (12, 112) THEN to_timestamp(valor, 'YYYYMMDD')::timestamp
    ELSE valor::timestamp END $$;
CREATE OR REPLACE FUNCTION tsql.convertir_fecha(valor timestamp, estilo integer) RETURNS timestamp LANGUAGE sql IMMUTABLE AS 'SELECT valor';
