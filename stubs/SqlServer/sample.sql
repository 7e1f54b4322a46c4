-- Sample database for the SQL Server stand-in (run by psql as a superuser in database fairy_sample).
-- PostgreSQL's information_schema also lists its system catalogs and uses its own type names, so it is
-- replaced here by views that show only this database's own objects, the way SQL Server answers the
set client_min_messages = warning;
-- program's catalog queries: table_type BASE TABLE / VIEW and data_type in SQL Server's names.
drop schema if exists information_schema cascade;
create schema information_schema;
grant usage on schema information_schema to public;

create view information_schema.tables as
select current_database()::text as table_catalog, n.nspname::text as table_schema, c.relname::text as table_name,
       case c.relkind when 'v' then 'VIEW' else 'BASE TABLE' end as table_type
from pg_class c join pg_namespace n on n.oid = c.relnamespace
where n.nspname = 'public' and c.relkind in ('r', 'v');

create view information_schema.columns as
select current_database()::text as table_catalog, n.nspname::text as table_schema, c.relname::text as table_name,
       a.attname::text as column_name, a.attnum::int as ordinal_position,
       case when a.attnotnull then 'NO' else 'YES' end as is_nullable,
       case t.typname
         when 'int2' then 'smallint' when 'int4' then 'int' when 'int8' then 'bigint'
         when 'float4' then 'real' when 'float8' then 'float' when 'numeric' then 'decimal' when 'money' then 'money'
         when 'bpchar' then 'char' when 'varchar' then 'varchar' when 'text' then 'text'
         when 'timestamp' then 'datetime' when 'timestamptz' then 'datetime' when 'date' then 'datetime'
         when 'bool' then 'bit' when 'bytea' then 'varbinary' when 'uuid' then 'uniqueidentifier' when 'xml' then 'xml'
         else t.typname::text end as data_type,
       case when t.typname in ('bpchar', 'varchar') and a.atttypmod > 4 then a.atttypmod - 4 end as character_maximum_length
from pg_attribute a
join pg_class c on c.oid = a.attrelid
join pg_namespace n on n.oid = c.relnamespace
join pg_type t on t.oid = a.atttypid
where n.nspname = 'public' and c.relkind in ('r', 'v') and a.attnum > 0 and not a.attisdropped;

create view information_schema.table_constraints as
select current_database()::text as constraint_catalog, n.nspname::text as constraint_schema, k.conname::text as constraint_name,
       current_database()::text as table_catalog, n.nspname::text as table_schema, c.relname::text as table_name,
       case k.contype when 'p' then 'PRIMARY KEY' when 'u' then 'UNIQUE' when 'f' then 'FOREIGN KEY' else 'CHECK' end as constraint_type
from pg_constraint k join pg_class c on c.oid = k.conrelid join pg_namespace n on n.oid = c.relnamespace
where n.nspname = 'public' and k.contype in ('p', 'u', 'f', 'c');

create view information_schema.constraint_column_usage as
select current_database()::text as table_catalog, n.nspname::text as table_schema, c.relname::text as table_name,
       a.attname::text as column_name, current_database()::text as constraint_catalog, n.nspname::text as constraint_schema,
       k.conname::text as constraint_name
from pg_constraint k
join pg_class c on c.oid = k.conrelid
join pg_namespace n on n.oid = c.relnamespace
join pg_attribute a on a.attrelid = k.conrelid and a.attnum = any (k.conkey)
where n.nspname = 'public' and k.contype in ('p', 'u', 'f', 'c');

grant select on all tables in schema information_schema to public;
-- The application role owns the table list so that a test can hold it locked while a load runs.
alter view information_schema.tables owner to valleza;

create table customers (
    customer_id int primary key,
    name varchar(40) not null,
    email varchar(80) unique,
    city char(20),
    note text
);

create table orders (
    order_id bigint primary key,
    customer_id int not null references customers (customer_id),
    quantity smallint not null,
    price decimal(10, 2),
    total money,
    weight real,
    ratio float,
    ordered timestamp,
    shipped bool not null default false
);

create table audit_log (
    message varchar(200),
    logged timestamp
);

create view customer_orders as
select c.name, o.order_id, o.price from customers c join orders o on o.customer_id = c.customer_id;

insert into customers values (1, 'Ann', 'ann@example.test', 'Oslo', null), (2, 'Bo', null, 'Lund', 'regular');
insert into orders values (10, 1, 2, 9.50, 19.00, 1.5, 0.25, '2026-01-02 03:04:05', true);
grant select, insert, update, delete on all tables in schema public to public;
